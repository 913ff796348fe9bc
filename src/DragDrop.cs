/*
 * Makes a mini-game panel draggable and raises its canvas above the other mini-game canvases when
 * pressed or dragged. GameManager.curCanvas holds the canvas that was raised last. Each press
 * hands that canvas the lower order and takes it over for this one. During a drag, the offset
 * between pointer and panel is captured on the first OnDrag and kept until exit, end or cancel
 * clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragDrop : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IDropHandler, IPointerDownHandler, ICancelHandler, IPointerExitHandler
{
    public Canvas can;
    /// <summary>
    /// Sorting orders swapped between canvases: the canvas clicked last gets 19, and a higher Unity
    /// sortingOrder draws above the canvases left at 18.
    /// </summary>
    public static int back = 19;
    public static int front = 18;
    public bool isTaiXiu;

    bool isClicked;
    Vector2 pos;

    void Start()
    {
        can.sortingOrder = back;
    }
    void Update()
    {
    }

    /// <summary>
    /// Runs on press and on drag start. Non-TaiXiu panels deselect the TaiXiu mini game, while the
    /// TaiXiu panel resets its own z to 50. The previous current canvas drops to 18 before this
    /// canvas becomes current at 19, so only one canvas keeps 19.
    /// </summary>
    private void OnClick()
    {
        if(!isTaiXiu)
        {
            Singleton<GameManager>.Instance.DeSelectMiniGameTaiXiu();
        }
        else
        {
            Singleton<GameManager>.Instance.miniGameTaiXiu.position = new Vector3(Singleton<GameManager>.Instance.miniGameTaiXiu.position.x, Singleton<GameManager>.Instance.miniGameTaiXiu.position.y, 50);
        }

        if (Singleton<GameManager>.Instance.curCanvas != null)
        {
            Singleton<GameManager>.Instance.curCanvas.sortingOrder = front;
        }
        Singleton<GameManager>.Instance.curCanvas = can;
        can.sortingOrder = back;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnClick();
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        reset();
    }
    public void OnDrop(PointerEventData eventData)
    {
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        OnClick();
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The offset is recorded only on the first drag event after a reset, so the panel keeps
        // its grip point. Example: pointer (500,300) and localPosition (100,50) give pos
        // (400,250); a later pointer at (510,300) then places the panel at (110,50).
        if (!isClicked)
        {
            pos = new Vector2(eventData.position.x - transform.localPosition.x, eventData.position.y - transform.localPosition.y);
            isClicked = true;
        }
        gameObject.transform.localPosition = eventData.position - pos;
        // Keeps the canvas at z 50 while it moves, the same depth OnClick gives the TaiXiu panel.
        can.gameObject.transform.position = new Vector3(can.gameObject.transform.position.x,can.gameObject.transform.position.y, 50);
    }


    public void OnEndDrag(PointerEventData eventData)
    {
        reset();
    }


    public void OnCancel(BaseEventData eventData)
    {
        reset();
    }

    /// <summary>
    /// Clears the grab offset so the next drag measures a fresh one.
    /// </summary>
    private void reset()
    {
        isClicked = false;
        pos = Vector2.zero;
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A window that UIManager opens by uiName. Content is the part that is moved and scaled; the close
/// button, when the layout has one, calls OnClose.
/// </summary>
public abstract class PopupBase : MonoBehaviour
{
    public abstract string uiName { get; }

    public GameObject Content;

    public Button btnClose;

    protected void Start()
    {
        if (btnClose != null)
        {
            btnClose.onClick.AddListener(OnClose);
        }
    }

    public virtual void OnClose()
    {
        UIManager.Instance.closeWindow(uiName, true);
    }

    public virtual void OnDestroy()
    {
        if (UIManager.Instance != null)
        {
            UIManager.Instance.closeWindow(uiName, true);
        }
    }
}

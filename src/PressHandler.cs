/*
 * Fires the OnPress UnityEvent as soon as a pointer goes down on this object, before release, for
 * listeners added in the Inspector or code.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class PressHandler : MonoBehaviour, IPointerDownHandler {

    [System.Serializable]
    public class ButtonPressEvent : UnityEvent { }

    public ButtonPressEvent OnPress = new ButtonPressEvent();

    #region IPointerDownHandler implementation

    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress.Invoke();
    }
    #endregion
}

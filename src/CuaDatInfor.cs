/*
 * Toggles one selectable slot. A click flips isActive, shows or hides imgActive, and sets the
 * imgBg alpha to 1 when selected or 0.25 when not. It then calls ShowNumberCuaDat on the parent
 * TayDuKyView with the new state already set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CuaDatInfor : MonoBehaviour
{
    public Button btnSlost;

    [HideInInspector]
    public bool isActive;
    public Image imgActive;
    public Image imgBg;

    void Awake()
    {
        btnSlost.onClick.AddListener(() => { HandOnClick(); });
    }

    public void HandOnClick()
    {
        Select(!isActive);
    }

    public void Select(bool active)
    {
        imgActive.gameObject.SetActive(active);
        isActive = active;
        if (isActive)
        {
            Color c = imgBg.color;
            c.a = 1f;
            imgBg.color = c;
        }
        else
        {
            Color c = imgBg.color;
            c.a = 0.25f;
            imgBg.color = c;
        }
        GetComponentInParent<TayDuKyView>().ShowNumberCuaDat();
    }
}

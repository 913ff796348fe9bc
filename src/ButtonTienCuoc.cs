using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bet button of Mini Poker or a slot. A click, or ShowImgChon, makes it the chosen bet of the
/// window it sits in.
/// </summary>
public class ButtonTienCuoc : MonoBehaviour
{
    public int index;
    public long money;
    public Image imgChon;
    public Text txtMoney;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            ShowImgChon();
        });
    }

    public void SetData(int index, long money)
    {
        this.index = index;
        this.money = money;
        txtMoney.text = Utility.Convert.ChipToK(money);
    }

    public void ShowImgChon()
    {
        MiniPokerView poker = GetComponentInParent<MiniPokerView>();
        if (poker != null)
        {
            if (poker.dangQuay)
            {
                UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
                return;
            }
            foreach (ButtonTienCuoc btn in poker.lstBtnTienCuoc)
            {
                btn.imgChon.gameObject.SetActive(btn == this);
            }
            poker.currentTienCuoc = index;
            poker.ShowJar();
            return;
        }
        TayDuKyView slot = GetComponentInParent<TayDuKyView>();
        if (slot != null)
        {
            slot.ShowImgChon(this);
        }
    }
}

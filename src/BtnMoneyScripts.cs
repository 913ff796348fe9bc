/*
 * Bet-amount button: SetData stores the amount and shows it abbreviated through ChipToK, and every
 * click broadcasts TAIXIU_BET_MONEY_ONCLICK through Gate, carrying whatever long value SetData
 * stored last.
 */
using UnityEngine;
using UnityEngine.UI;
using MVC.entrance.gate;

public class BtnMoneyScripts : MonoBehaviour {

    public float money;

    public Text txtMoney;

    public long valueMoney;
    void Awake()
    {
        
    }
    // Use this for initialization
    void Start () 
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => 
        {
            Gate.instance.sendNotification(GameNotify.TAIXIU_BET_MONEY_ONCLICK, valueMoney);
        });
    }

    public void SetData(long money)
    {
        valueMoney = money;
        txtMoney.text = Utility.Convert.ChipToK(valueMoney);
    }
}

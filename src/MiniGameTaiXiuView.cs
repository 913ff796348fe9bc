using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MVC.entrance.gate;

/// <summary>
/// The dice window. It shows the pots of both currencies, the countdown, the dice and the daily top;
/// the server reaches it only through MiniGameTaiXiuMediator, registered while the window lives.
/// </summary>
public class MiniGameTaiXiuView : PopupBase
{
    public override string uiName { get { return "ui_MiniGame_TaiXiu"; } }

    public Canvas can;

    /// <summary>
    /// Set by the mediator from the update's idleTime, and shown as the round's number.
    /// </summary>
    public long timeId;

    public Text txtPhien;

    public Text txtTime;

    public Text txtState;

    public Text[] txtDices;

    public Text txtKetQua;

    public Text txtMoneyExchange;

    public Text txtTienCuoc;

    public Text txtMyMoney;

    public Text txtMyMoneyXu;

    /// <summary>
    /// Pot texts by pot id, Tai and Xiu of IP first, then those of XU.
    /// </summary>
    public Text[] txtPotValue;

    public Text[] txtPotCount;

    public Text[] txtMyPotValue;

    public Text txtTopWin;

    public Text txtTopLose;

    public Text txtTopWinXu;

    public Text txtTopLoseXu;

    public BtnMoneyScripts[] lstBtnMoney;

    public Button btnXepHang;

    public Button btnLichSu;

    Coroutine countDown;

    private void Awake()
    {
        Utility.ChangeFrontInObject(gameObject);
        DontDestroyOnLoad(gameObject);
        Singleton<GameManager>.Instance.miniGameTaiXiu = transform;
        Gate.instance.registerMediator(new MiniGameTaiXiuMediator(this));
    }

    // Use this for initialization
    private void Start()
    {
        base.Start();
        ReOpen();
        txtPhien.text = "#" + timeId;
        txtMyMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
        txtMyMoneyXu.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.xu);
        btnXepHang.onClick.AddListener(() =>
        {
            MiniGameTaiXiuManager.Instance.GetTop(DateTime.Now);
        });
        btnLichSu.onClick.AddListener(() =>
        {
            UIManager.Instance.openWindow("ui_history_taixiu");
        });
    }

    public override void OnDestroy()
    {
        Gate.instance.removeMediator(GameNotify.MINIGAME_TAIXIU_VIEW);
        base.OnDestroy();
    }

    /// <summary>
    /// Closing only hides the table, so the countdown keeps reaching the menu; OpentMiniGameTaiXiu
    /// shows it again.
    /// </summary>
    public override void OnClose()
    {
        Content.transform.localScale = Vector3.zero;
    }

    public void OpentMiniGameTaiXiu()
    {
        Content.transform.localScale = Vector3.one;
    }

    public void ReOpen()
    {
        // z 50 is where DragDrop puts the dice window when it is touched.
        transform.position = new Vector3(0, 0, 50);
        Content.transform.localPosition = Vector3.zero;
        Singleton<GameManager>.Instance.SetCurCanvas(can);
    }

    public void HandOnclikButtonMoney(long money)
    {
        txtTienCuoc.text = Utility.Convert.Chip(money);
    }

    /// <summary>
    /// Each pot goes to the texts of its currency and id: the total bet, how many bet, the player's
    /// own bet.
    /// </summary>
    public void HandBet(PotsTaiXiuModel[] pots)
    {
        foreach (PotsTaiXiuModel pot in pots)
        {
            int i = pot.id + ("XU".Equals(pot.currency) ? 2 : 0);
            txtPotValue[i].text = Utility.Convert.Chip(pot.value);
            txtPotCount[i].text = pot.count + string.Empty;
            txtMyPotValue[i].text = Utility.Convert.Chip(pot.myValue);
        }
    }

    /// <summary>
    /// The chips take the IP values (a chip click carries only its amount); chips beyond the list
    /// are hidden.
    /// </summary>
    public void SetValueButtonMoney(BettingValue values)
    {
        for (int i = 0; i < lstBtnMoney.Length; i++)
        {
            lstBtnMoney[i].gameObject.SetActive(i < values.IP.Length);
            if (i < values.IP.Length)
            {
                lstBtnMoney[i].SetData(values.IP[i]);
            }
        }
    }

    public void HandChangeState(GameStateModel model)
    {
        ShowTimeStart(model.time, model.gameState);
    }

    public void HandPlayerBet(PlayerBetTaiXiuModel model)
    {
        if (model.potsList.IP != null)
        {
            HandBet(model.potsList.IP);
        }
        if (model.potsList.XU != null)
        {
            HandBet(model.potsList.XU);
        }
    }

    /// <summary>
    /// Shows the state and counts its seconds down, on the window and to the menu; a new count
    /// replaces the running one.
    /// </summary>
    public void ShowTimeStart(long time, byte gameState)
    {
        txtState.text = gameState == 0 ? "Đặt cược" : "Chờ kết quả";
        if (countDown != null)
        {
            StopCoroutine(countDown);
        }
        countDown = StartCoroutine(CountDown(time));
    }

    IEnumerator CountDown(long time)
    {
        for (long i = time; i >= 0; i--)
        {
            txtTime.text = i + string.Empty;
            Gate.instance.sendNotification(GameNotify.SHOW_TIME_TAIXIU, i.ToString("00"));
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Shows the dice, their sum as Tai (11 and up) or Xiu, and the player's result, and adds the
    /// round to the history: index, time, dice, result, money with its currency code.
    /// </summary>
    public void HandFinishGame(FinishTaiXiuModel model)
    {
        int total = 0;
        for (int i = 0; i < model.dices.Length; i++)
        {
            txtDices[i].text = model.dices[i] + string.Empty;
            total += model.dices[i];
        }
        txtKetQua.text = (total > 10 ? "Tài " : "Xỉu ") + total;
        string money = (model.moneyExchange < 0 ? string.Empty : "+") + Utility.Convert.Chip(model.moneyExchange) + " " + model.currency;
        txtMoneyExchange.text = Utility.Convert.ChangeTextToCurrentMoney(money);

        List<string[]> results = MiniGameTaiXiuManager.Instance.results;
        string[] result = new string[5];
        result[0] = results.Count + 1 + string.Empty;
        result[1] = Utility.Convert.TimeToStringShort(DateTime.Now);
        result[2] = string.Join("-", model.dices);
        result[3] = txtKetQua.text;
        result[4] = money;
        results.Add(result);
    }

    public void ShowTop()
    {
        MiniGameTaiXiuManager manager = MiniGameTaiXiuManager.Instance;
        txtTopWin.text = TopText(manager.topWin);
        txtTopLose.text = TopText(manager.topLose);
        txtTopWinXu.text = TopText(manager.topWinXu);
        txtTopLoseXu.text = TopText(manager.topLoseXu);
    }

    /// <summary>
    /// One line per user: rank, name, money. A list not fetched yet shows nothing.
    /// </summary>
    string TopText(ArrayList users)
    {
        List<string> lines = new List<string>();
        if (users != null)
        {
            for (int i = 0; i < users.Count; i++)
            {
                Hashtable user = (Hashtable)users[i];
                lines.Add((i + 1) + ". " + user["username"] + " " + Utility.Convert.Chip(user["money"].ToString()));
            }
        }
        return string.Join("\n", lines);
    }

    /// <summary>
    /// Only the player's own balance is shown, on the text of its currency.
    /// </summary>
    public void updateMoney(long money, string currency, string username)
    {
        if (Singleton<GameManager>.Instance.userInfo.username.Equals(username))
        {
            if ("IP".Equals(currency))
            {
                txtMyMoney.text = Utility.Convert.Chip(money);
            }
            else if ("XU".Equals(currency))
            {
                txtMyMoneyXu.text = Utility.Convert.Chip(money);
            }
        }
    }
}

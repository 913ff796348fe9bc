/*
 * Reuses TayDuKyView for the Tam Quoc window, overriding its hooks so that jar, leaderboard, prize
 * and spin requests go through TamQuocManager and its room. Awake registers TamQuocMediator with
 * id 43, and OnDestroy removes it under the same id.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MVC.interfaces;
using MVC.entrance.gate;
using Sfs2X.Requests;
using Sfs2X.Util;
using Sfs2X.Entities.Data;

public class TamQuocView : TayDuKyView
{
    public override string uiName
    {
        get
        {
            return "ui_MiniGame_TamQuoc";
        }
    }
    protected override void Awake()
    {
        Utility.ChangeFrontInObject(gameObject);
        DontDestroyOnLoad(gameObject);
        Gate.instance.registerMediator(new TamQuocMediator(this, 43));
    }

    public override void getJar()
    {
        GamePlayBase<TamQuocManager>.Instance.GetJar();
    }

    /// <summary>
    /// A second request is refused while dangQuay is set. The request carries the bet amount, the
    /// chosen lines from GetSlostBet and the currency, and dangQuay is set as soon as it is sent.
    /// TamQuocManager.ShowMessage clears it when the server answers with a warning.
    /// </summary>
    public override void OnClickStart()
    {
        if (!dangQuay)
        {
            if (GetSlostBet().Count > 0)
            {
                NetworkEngine.SendMiniGameExtensionRequest(CMD, new StartGPNuoiGaModel(lstBtnTienCuoc[currentTienCuoc].money, GetSlostBet().ToArray(), currency), GamePlayBase<TamQuocManager>.Instance.room);
                dangQuay = true;
            }
            else
            {
                UIManager.Instance.ShowMessage("Bạn phải chọn cửa đặt trước khi quay.");
            }
        }
        else
        {
            UIManager.Instance.ShowMessage("Chưa kết thúc ván!");
        }
    }

    /// <summary>
    /// Builds a history row of number, time, bet with currency name, signed money change and
    /// multiplier text. The incoming stringKetQua is replaced: e.g. countRatio 3 with no jackpot
    /// text gives "x3 mức cược", and a jackpot text is appended after " + ". Only strictly positive
    /// changes get a +, and the list keeps at most 215 rows.
    /// </summary>
    public override void saveHistory(string stringNoHu, string stringKetQua, int countRatio, SlotItemsInforModel model)
    {
        string[] result = new string[5];
        result[0] = GamePlayBase<TamQuocManager>.Instance.results.Count + 1 + string.Empty;
        result[1] = (Utility.Convert.TimeToStringShort(DateTime.Now));
        if (currency.Equals("IP"))
        {
            result[2] = (Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + Singleton<GameManager>.Instance.stt.currentNameIP);
        }
        else
        {
            result[2] = (Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + currency);
        }
        if (stringNoHu != string.Empty)
        {
            stringKetQua = "x" + countRatio + " mức cược + " + stringNoHu;
        }
        else
        {
            stringKetQua = "x" + countRatio + " mức cược";
        }
        result[3] = (model.player.moneyExchange > 0 ? "+" : string.Empty) + Utility.Convert.Chip(model.player.moneyExchange);
        result[4] = (stringKetQua);
        GamePlayBase<TamQuocManager>.Instance.results.Add(result);
        if (GamePlayBase<TamQuocManager>.Instance.results.Count > 215)
        {
            GamePlayBase<TamQuocManager>.Instance.results.RemoveAt(0);
        }
    }
    public override void GetPhanThuong()
    {
        NetworkEngine.SendMiniGameExtensionRequest(CMD, new SlotModelRequest(), GamePlayBase<TamQuocManager>.Instance.room);
    }
    /// <summary>
    /// Always asks for the IP leaderboard.
    /// </summary>
    public override void GetTop()
    {
        GamePlayBase<TamQuocManager>.Instance.GetTop("IP");
    }

    /// <summary>
    /// Hands the shared results list to the history window, which is found by name after opening.
    /// </summary>
    public void ShowHistory()
    {
        UIManager.Instance.openWindow("ui_history_slot");
        GameObject historyWindow = GameObject.Find("ui_history_slot");
        if (historyWindow != null)
        {
            historyWindow.GetComponent<LSSlotView>().init(GamePlayBase<TamQuocManager>.Instance.results);
        }
    }

    /// <summary>
    /// Leaves the room only if one is still held, closes the window and removes mediator 43
    /// registered in Awake.
    /// </summary>
    public override void OnDestroy()
    {
        if (GamePlayBase<TamQuocManager>.Instance.room != null)
        {
            NetworkEngine.SendMessage(new LeaveRoomRequest(GamePlayBase<TamQuocManager>.Instance.room));
        }
        UIManager.Instance.closeWindow(uiName, true);
        Gate.instance.removeMediator(43);
    }
    /// <summary>
    /// While spinning or in auto mode, only the table is scaled to zero and the room is kept.
    /// Otherwise the room is left and cleared if present, and the window is closed.
    /// </summary>
    public override void OnClose()
    {
        if (dangQuay || isAuto)
        {
            objBanChoi.transform.localScale = Vector3.zero;
        }
        else
        {
            if (GamePlayBase<TamQuocManager>.Instance.room != null)
            {
                NetworkEngine.SendMessage(new LeaveRoomRequest(GamePlayBase<TamQuocManager>.Instance.room));
                GamePlayBase<TamQuocManager>.Instance.room = null;
            }
            UIManager.Instance.closeWindow(uiName, true);
        }
    }
}

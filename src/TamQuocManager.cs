/*
 * Handles server messages for the Tam Quoc slot. OnEventHandler reads the command byte from an
 * extension response and turns each known command into a Gate notification or a UI call. Jar and
 * leaderboard data come over HTTP through ServerWeb using the group id of the current room, so
 * room must be set first. The results list holds the history rows that TamQuocView writes and its
 * history window shows.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;


public class TamQuocManager : GamePlayBase<TamQuocManager>
{
    public List<string[]> results;

    /// <summary>
    /// Last leaderboard array from GetTop, passed to the leaderboard window.
    /// </summary>
    public ArrayList BXH;
    static CallBackResponse bai;


    public TamQuocManager()
    {
        results = new List<string[]>();
    }

    public string ui = "ui_MiniGame_TamQuoc";

    public override void OnRefreshGame(SFSObject obj)
    {
    }

    public override void RegisterCommandHandler()
    {
        
    }
    public virtual void OnEventHandler(BaseEvent evt)
    {
        // Responses without a "command" key, or with a command not listed, are ignored.
        SFSObject response = (SFSObject)evt.Params["params"];
        if (response.ContainsKey("command"))
        { 
            byte command = response.GetByte("command");
            switch ((GamePlayCommand)command)
            {
                case GamePlayCommand.UPDATEGAME:
                    OnUpdateGame(response);
                    break;
                case GamePlayCommand.GAMEPLAY:
                    OnTurn(response);
                    break;
                case GamePlayCommand.MESSAGE_WARNING:
                    ShowMessage(response);
                    break;
                case GamePlayCommand.FINISHGAME:
                    ShowFinish(response);
                    break;
                case GamePlayCommand.NEW_MATCH:
                    ResetGame();
                    break;
                case GamePlayCommand.UPDATE_JAR:
                    UpdateJar(response);
                    break;
                default:
                    break;
            }
        }


    }
    public void GetTop(string currency)
    {
        Hashtable param = new Hashtable();
        param.Add("game_id", room.GroupId);
        param.Add("currency", currency);
        // Success with status "1" opens ui_top_slot and hands it the array; a failed request and
        // any other status both show the same notice.
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_SLOT_TOP, null, new CallBackResponse((bool isDone, WWW response, IDictionary json) =>
        {
            if (isDone)
            {
                Utility.ShowDebugLog(json);
                if (json[ServerWeb.STATUS].ToString() == "1")
                {
                    BXH = json[ServerWeb.DATA] as ArrayList;

                    UIManager.Instance.openWindow("ui_top_slot");
                    // The window is found by object name right after opening; if none exists, the
                    // data stays in BXH but is not shown.
                    GameObject go = GameObject.Find("ui_top_slot");
                    if (go != null)
                    {
                        go.GetComponent<BXHSlotView>().init(BXH);
                    }
                }
                else
                {
                    UIManager.Instance.ShowMessage("Chưa cập nhật bảng xếp hạng");
                }
            }
            else
            {
                UIManager.Instance.ShowMessage("Chưa cập nhật bảng xếp hạng");
            }
        }), new object[] { param });
    }
    public void GetJar()
    {
        Hashtable param = new Hashtable();
        param.Add("game_id", room.GroupId);
        // Only a successful response with status "1" forwards the data table to the view as
        // MSG_SHOW_JAR_TAMQUOC; failures are silent.
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_GAME_JAR, null, new CallBackResponse((bool isDone, WWW response, IDictionary json) =>
        {
            if (isDone)
            {
                if (json[ServerWeb.STATUS].ToString() == "1")
                {
                    Hashtable hash = json[ServerWeb.DATA] as Hashtable;
                    Gate.instance.sendNotification(MsgConstant.MSG_SHOW_JAR_TAMQUOC, hash);
                }
            }
        }), new object[] { param });
    }

    private void UpdateJar(SFSObject sfsObject)
    {
        // A per-jar push from the server, forwarded for TamQuocView.UpdateJar.
        JarUpdate model = SFSDataModelFactory.CreateDataModel<JarUpdate>(sfsObject);
        Gate.instance.sendNotification(MsgConstant.MSG_UPDATEJAR_TAMQUOC, model);
    }
    public virtual void OnUpdateGame(SFSObject sfsObject)
    {
        UIManager.Instance.openWindow(ui);
        UpdateGameNuoiGaModel model = SFSDataModelFactory.CreateDataModel<UpdateGameNuoiGaModel>(sfsObject);
    }

    public void OnTurn(SFSObject sfsobj)
    {
        
        // Result icons are sent only for gameState 1 with a "result" byte array, converted to ints
        // for MSG_ROTATE_TAMQUOC; gameState 0 does nothing.
        if (sfsobj.GetByte("action") == (byte)SlotStatus.START_SHOW_ICON_RESULT)
        {
            if (sfsobj.GetByte("gameState") == 0)
            {
            }
            else if (sfsobj.GetByte("gameState") == 1)
            {
                if (sfsobj.ContainsKey("result"))
                {
                    Gate.instance.sendNotification(MsgConstant.MSG_ROTATE_TAMQUOC, Utility.GetIntArrayFromByteArray(sfsobj.GetByteArray("result").Bytes));
                }
            }
        }
        else if (sfsobj.GetByte("action") == (byte)SlotStatus.SHOP)
        {
            ItemInfoModel model = SFSDataModelFactory.CreateDataModel<ItemInfoModel>(sfsobj);
            // Item info is forwarded only when the model could be built.
            if (model != null)
            {
                Gate.instance.sendNotification(MsgConstant.MSG_SHOW_ITEM_INFO_TAMQUOC, model);
            }
        }
    }

    public void ShowFinish(SFSObject sfsObject)
    {
        SlotItemsInforModel model = SFSDataModelFactory.CreateDataModel<SlotItemsInforModel>(sfsObject);
        Gate.instance.sendNotification(MsgConstant.MSG_FINISH_GAME_TAMQUOC, model);
    }
    public void ShowMessage(SFSObject sfsObject)
    {
        if (sfsObject.ContainsKey("content"))
        {
            UIManager.Instance.ShowMessage(sfsObject.GetUtfString("content"));
        }
        // A warning answers a refused spin request, so the window may send another.
        GameObject window = GameObject.Find(ui);
        if (window != null)
        {
            window.GetComponent<TamQuocView>().dangQuay = false;
        }
    }
    private void ResetGame()
    {
        Gate.instance.sendNotification(MsgConstant.MSG_RESET_GAME_TAMQUOC);
    }

    public void OnJoinZoom(Room room)
    {
    }
}

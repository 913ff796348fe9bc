/*
 * Turns server events for this mini game into notifications for its view. OnEventHandler reads the
 * command byte from the event's params object and routes it to a handler. Each handler either
 * builds a data model or passes raw values to Gate.instance.sendNotification under a TayDuKyNotify
 * id. GetTop and GetJar fetch the top list and the jar data over HTTP, keyed by the room's
 * GroupId, and BXH keeps the last top list fetched.
 */
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using System;
using System.Collections;
using UnityEngine;
using Sfs2X.Entities;
using System.Collections.Generic;

public class TayDuKyManager : GamePlayBase<TayDuKyManager>, IDisposable, IRoom
{
    public List<string[]> results;
    public ArrayList BXH;
    static CallBackResponse bam;
    public string ui = "ui_MiniGame_TayDuKy";
    public TayDuKyManager()  //Khoi tao cac thanh phan cua game 
    {
        results = new List<string[]>();
    }

    List<IPlayer> IRoom.playersInRoom
    {
        get
        {
            // The room exposes no player list; callers get null.
            return null;
        }
    }

    void IDisposable.Dispose()
    {
    }

    public override void OnRefreshGame(global::Sfs2X.Entities.Data.SFSObject obj)
    {
    }

    public override void RegisterCommandHandler()
    {
    }

    public virtual void OnEventHandler(BaseEvent evt)
    {
        // The event must carry an SFSObject under "params". Events without a "command" key, and
        // commands outside the six handled values, are ignored.
        SFSObject sfsObject = (SFSObject)evt.Params["params"];
        if (sfsObject.ContainsKey("command"))
        {
            byte command = sfsObject.GetByte("command");
            switch ((GamePlayCommand)command)
            {
                case GamePlayCommand.UPDATEGAME:
                    OnUpdateGame(sfsObject);
                    break;
                case GamePlayCommand.GAMEPLAY:
                    OnTurn(sfsObject);
                    break;
                case GamePlayCommand.MESSAGE_WARNING:
                    ShowMessage(sfsObject);
                    break;
                case GamePlayCommand.FINISHGAME:
                    ShowFinish(sfsObject);
                    break;
                case GamePlayCommand.NEW_MATCH:
                    ResetGame();
                    break;
                case GamePlayCommand.UPDATE_JAR:
                    UpdateJar(sfsObject);
                    break;
            }
        }
    }
    public void GetTop(string currency)
    {
        Hashtable obj = new Hashtable();
        obj.Add("game_id", room.GroupId);
        obj.Add("currency", currency);
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_SLOT_TOP, null, (isDone, response, json) =>
        {
            if (isDone)
            {
                Utility.ShowDebugLog(json);
                // Only a status of "1" counts as success. Any other status, or a failed request,
                // shows the same message to the player.
                if (json[ServerWeb.STATUS].ToString() == "1")
                {
                    BXH = json[ServerWeb.DATA] as ArrayList;
                    // The window name matches BXHSlotView.uiName. If the lookup finds nothing, the
                    // list stays in BXH but is not shown.
                    UIManager.Instance.openWindow("ui_top_slot");
                    GameObject topWindow = GameObject.Find("ui_top_slot");
                    if (topWindow != null)
                    {
                        topWindow.GetComponent<BXHSlotView>().init(BXH);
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
        }, obj);
    }

    public void GetJar()
    {
        Hashtable obj = new Hashtable();
        obj.Add("game_id", room.GroupId);
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_GAME_JAR, null, (isDone, response, json) =>
        {
            if (isDone)
            {
                // A failed request or a status other than "1" sends nothing.
                if (json[ServerWeb.STATUS].ToString() == "1")
                {
                    Hashtable data = json[ServerWeb.DATA] as Hashtable;
                    MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.SHOW_JAR, data);
                }
            }
        }, obj);
    }

    void UpdateJar(SFSObject sfsObject)
    {
        // Live jar values from the game server go out as UPDATE_JAR, while GetJar's HTTP data goes
        // out as SHOW_JAR with a Hashtable body.
        JarUpdate uJar = SFSDataModelFactory.CreateDataModel<JarUpdate>(sfsObject);
        MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.UPDATE_JAR, uJar);
    }

    public virtual void OnUpdateGame(SFSObject sfsObject)
    {
        // Opens the window under the same name that ShowMessage later looks up to reset dangQuay.
        UIManager.Instance.openWindow(ui);
        UpdateGameNuoiGaModel model = SFSDataModelFactory.CreateDataModel<UpdateGameNuoiGaModel>(sfsObject);
    }

    public void OnTurn(SFSObject sfsobj)
    {
        // A result is sent only when action is START_SHOW_ICON_RESULT, gameState is 1 and a
        // "result" key exists; gameState 0 does nothing.
        if (sfsobj.GetByte("action") == (byte)SlotStatus.START_SHOW_ICON_RESULT)
        {
            if (sfsobj.GetByte("gameState") == 0)
            {
            }
            else if (sfsobj.GetByte("gameState") == 1 && sfsobj.ContainsKey("result"))
            {
               // The byte array is converted to an int array, which the mediator copies into a
               // List<int> for the view.
               MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.RESULT, Utility.GetIntArrayFromByteArray(sfsobj.GetByteArray("result").Bytes));
            }
        }
        else if (sfsobj.GetByte("action") == (byte)SlotStatus.SHOP)
        {
            // danh sach cac thanh phan trong cua hang
            ItemInfoModel itemModel = SFSDataModelFactory.CreateDataModel<ItemInfoModel>(sfsobj);
            // The shop notification is skipped when the factory returns null.
            if (itemModel != null)
            {
                MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.UPDATE_SHOP, itemModel);
            }
        }
    }
    public void ShowFinish(SFSObject sfsObject)   //Xu ly khi ket thuc game, smartfox trả về kết quả
    {
        // The finish data is sent as a SlotItemsInforModel body, which the mediator casts back to
        // that type.
        SlotItemsInforModel data = SFSDataModelFactory.CreateDataModel<SlotItemsInforModel>(sfsObject);
        MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.FINISH, data);
    }

    public void ShowMessage(SFSObject sfsObject)
    {
        if (sfsObject.ContainsKey("content"))
        {
            // thông báo cho nguoi choi
            UIManager.Instance.ShowMessage(sfsObject.GetUtfString("content"));
        }
        // A warning answers a refused spin request, so the window may send another.
        GameObject window = GameObject.Find(ui);
        if (window != null)
        {
            window.GetComponent<TayDuKyView>().dangQuay = false;
        }
    }

    void ResetGame()
    {
        // RESET carries no body, and the mediator does not read one for it.
        MVC.entrance.gate.Gate.instance.sendNotification((uint)TayDuKyNotify.RESET);
    }

    public void OnJoinZoom(global::Sfs2X.Entities.Room room)
    {
    }
}

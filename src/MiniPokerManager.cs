using System;
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

/// <summary>
/// Mini Poker's server traffic, turned into notifications for its window; keeps the history rows
/// the window adds and the last top list.
/// </summary>
public class MiniPokerManager : GamePlayBase<MiniPokerManager>, IRoom
{
    public List<string[]> results;
    public ArrayList BXH;

    public MiniPokerManager()
    {
        results = new List<string[]>();
    }

    List<IPlayer> IRoom.playersInRoom
    {
        get
        {
            return null;
        }
    }

    void IDisposable.Dispose()
    {
    }

    void IRoom.OnJoinZoom(Sfs2X.Entities.Room room)
    {
    }

    public override void OnRefreshGame(SFSObject obj)
    {
    }

    public override void RegisterCommandHandler()
    {
    }

    /// <summary>
    /// Update game opens the window with the bet lists; GAMEPLAY deals the cards with the hand's
    /// rank; the finish carries the player's result. Messages without a command are ignored.
    /// </summary>
    public void OnEventHandler(BaseEvent evt)
    {
        SFSObject sfs = (SFSObject)evt.Params["params"];
        if (!sfs.ContainsKey("command"))
        {
            return;
        }
        switch ((GamePlayCommand)sfs.GetByte("command"))
        {
            case GamePlayCommand.UPDATEGAME:
                UIManager.Instance.openWindow("ui_MiniGame_MiniPoker");
                Gate.instance.sendNotification(MsgConstant.MSG_UPDATEGAME_MINIPOKER, SFSDataModelFactory.CreateDataModel<BettingList>(sfs));
                break;
            case GamePlayCommand.GAMEPLAY:
                if (sfs.ContainsKey("cards"))
                {
                    Gate.instance.sendNotification(MsgConstant.MSG_ROTATE_MINIPOKER, new object[] { sfs.GetByteArray("cards").Bytes, sfs.GetByte("potWin") });
                }
                break;
            case GamePlayCommand.FINISHGAME:
                Gate.instance.sendNotification(MsgConstant.MSG_FINISH_MINIPOKER, SFSDataModelFactory.CreateDataModel<FinishMiniPokerModel>(sfs).player);
                break;
            case GamePlayCommand.UPDATE_JAR:
                Gate.instance.sendNotification(MsgConstant.MSG_UPDATEJAR_MINIPOKER, SFSDataModelFactory.CreateDataModel<JarUpdate>(sfs));
                break;
            case GamePlayCommand.MESSAGE_WARNING:
                if (sfs.ContainsKey("content"))
                {
                    UIManager.Instance.ShowMessage(sfs.GetUtfString("content"));
                }
                break;
        }
    }

    public void StartGame(long money, string currency)
    {
        NetworkEngine.SendMiniGameExtensionRequest(EGame.MiniPoker.ToString(), new StartGPNuoiGaModel(money, new byte[0], currency), room);
    }

    /// <summary>
    /// The jar tables of this room's game: a table per currency of bet to jar.
    /// </summary>
    public void GetJar()
    {
        Hashtable param = new Hashtable();
        param.Add("game_id", room.GroupId);
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_GAME_JAR, null, (isDone, response, json) =>
        {
            if (isDone && json[ServerWeb.STATUS].ToString() == "1")
            {
                Gate.instance.sendNotification(MsgConstant.MSG_SHOWJAR_MINIPOKER, json[ServerWeb.DATA] as Hashtable);
            }
        }, param);
    }

    /// <summary>
    /// The top winners of this room's game in IP; a failed request or a status other than "1"
    /// shows a message instead.
    /// </summary>
    public void GetTop()
    {
        Hashtable param = new Hashtable();
        param.Add("game_id", room.GroupId);
        param.Add("currency", "IP");
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_SLOT_TOP, null, (isDone, response, json) =>
        {
            if (isDone && json[ServerWeb.STATUS].ToString() == "1")
            {
                BXH = json[ServerWeb.DATA] as ArrayList;
                Gate.instance.sendNotification(MsgConstant.MSG_SHOWTOP_MINIPOKER);
            }
            else
            {
                UIManager.Instance.ShowMessage("Chưa cập nhật bảng xếp hạng");
            }
        }, param);
    }
}

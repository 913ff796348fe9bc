/*
 * Client side of the TaiXiu mini game. OnEventHandler takes server messages routed by
 * MainMiniGameManager and dispatches them on the LobbyModel command to handlers. The handlers
 * build data models and publish them as Gate notifications, and MiniGameTaiXiuMediator forwards
 * those to the view. A game update reopens the TaiXiu window and then pushes pots, bet values,
 * countdown and idle time in that order. GetTop fetches the daily top win/lose lists over HTTP
 * into four shared fields and announces them. The results list, created in the constructor, is
 * what the history popup reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using MVC.entrance.gate;
using MVC.interfaces;

public class MiniGameTaiXiuManager : GamePlayBase<MiniGameTaiXiuManager>,IRoom
{
    /// <summary>
    /// Result rows as string arrays; LSTaiXiuView shows them reversed and paginated.
    /// </summary>
    public List<string[]> results;
    public int roomID;
    /// <summary>
    /// The four top lists are replaced on every GetTop reply and read after
    /// TAIXIU_EVENT_GET_TOP_WIN is sent.
    /// </summary>
    public ArrayList topWin;
    public ArrayList topLose;
    public ArrayList topWinXu;
    public ArrayList topLoseXu;
    public MiniGameTaiXiuManager()
    {
        results = new List<string[]>();
    }
    #region properties

    List<IPlayer> IRoom.playersInRoom
    {
        get
        {
            return null;
        }
    }
    #endregion

    void IDisposable.Dispose()
    {
    }

    void IRoom.OnJoinZoom(Sfs2X.Entities.Room room)
    {
        
    }

    #region private method

    public override void OnRefreshGame(Sfs2X.Entities.Data.SFSObject obj)
    {
    }

    public override void RegisterCommandHandler()
    {
        
    }

    private void OnBet(SFSObject sfs)
    {
        currentCommand = null;
    }

    private void OnUpdatateGame(SFSObject sfs)
    {
		// Closing an already open window before opening it makes each update start from a freshly
		// opened view.
		if (UIManager.Instance.isWindowOpen("ui_MiniGame_TaiXiu"))
		{
			UIManager.Instance.closeWindow ("ui_MiniGame_TaiXiu", true);
		}
        UIManager.Instance.openWindow("ui_MiniGame_TaiXiu");
        UpdateGameTaiXiuModel updateGameTaiXiuModel = SFSDataModelFactory.CreateDataModel<UpdateGameTaiXiuModel>(sfs);
        // Only the IP pots are pushed here. GamePlay also pushes the XU pots for action 9.
        Gate.instance.sendNotification(GameNotify.LOAD_PLAYER_BET_TAIXIU, updateGameTaiXiuModel.potsList.IP);
        if (updateGameTaiXiuModel.bettingValues != null)
        {
            Gate.instance.sendNotification(GameNotify.TAIXIU_LIST_MONEY, updateGameTaiXiuModel.bettingValues);
        }

        // The countdown notification is sent only for a positive time. Its body is object[]{long
        // time, byte state}, and the mediator unboxes it with exactly those types.
        if (updateGameTaiXiuModel.time > 0)
        {
            Gate.instance.sendNotification(GameNotify.SHOW_TIME_START_TAIXIU, new object[] { updateGameTaiXiuModel.time, updateGameTaiXiuModel.gameState });
        }
        Gate.instance.sendNotification(GameNotify.TAIXIU_UPDATE_NEXT_ROOM_ID, updateGameTaiXiuModel.idleTime);
		
    }

    private void GamePlay(SFSObject sfs)
    {
        // A message carrying gameState is treated as a state change even if it also carries
        // action.
        if (sfs.ContainsKey("gameState"))
        {
            GameStateModel gameStateModel = SFSDataModelFactory.CreateDataModel<GameStateModel>(sfs);
            Gate.instance.sendNotification(GameNotify.ON_CHANGE_GAME_STATE_TAIXIU, gameStateModel);
        }
        else if (sfs.ContainsKey("action"))
        {
            PlayerBetTaiXiuModel playerBetModel = SFSDataModelFactory.CreateDataModel<PlayerBetTaiXiuModel>(sfs);
            // Action 9 reloads the pots, once per currency list present. Action 1 reports one
            // player's bet. Other actions are ignored.
            if (playerBetModel.action == 9)
            {
                if(playerBetModel.potsList.IP != null)
                    Gate.instance.sendNotification(GameNotify.LOAD_PLAYER_BET_TAIXIU, playerBetModel.potsList.IP);

                if(playerBetModel.potsList.XU != null)
                Gate.instance.sendNotification(GameNotify.LOAD_PLAYER_BET_TAIXIU, playerBetModel.potsList.XU);
            }
            if (playerBetModel.action == 1)
            {
                Gate.instance.sendNotification(GameNotify.BETTING_PLAYER_CHANGE, playerBetModel);
            }
        }
    }

    private void OnFinishGame(SFSObject sfs)
    {
        var finishModel =
        SFSDataModelFactory.CreateDataModel<FinishTaiXiuModel>(sfs);
        Gate.instance.sendNotification(GameNotify.FINISH_GAME_TAIXIU, finishModel);
    }
    public void ShowMessage(SFSObject sfsObject)
    {
        if (sfsObject.ContainsKey("content"))
        {
            UIManager.Instance.ShowMessage(sfsObject.GetUtfString("content"));
        }
    }
    #endregion

    #region override

    public void OnEventHandler(BaseEvent evt)
    {

        SFSObject messageSFS = (SFSObject)evt.Params["params"];
        LobbyModel lobbyModel = SFSDataModelFactory.CreateDataModel<LobbyModel>(messageSFS);
        // The command is read from the same params object the handlers parse again.
        switch ((GamePlayCommand)lobbyModel.command)
        {
            case GamePlayCommand.UPDATEGAME:
                OnUpdatateGame(messageSFS);
                break;
            case GamePlayCommand.GAMEPLAY:
                GamePlay(messageSFS);
                break;
            case GamePlayCommand.FINISHGAME:
                OnFinishGame(messageSFS);
                break;
            case GamePlayCommand.MESSAGE_WARNING:
                ShowMessage(messageSFS);
                break;
            // Command 36 is handled exactly like UPDATEGAME.
            case (GamePlayCommand)36:
                OnUpdatateGame(messageSFS);
                break;
            default:
                break;
        }
    }
    #endregion

    public void GetTop(DateTime date)
    {
        Hashtable param = new Hashtable();
        // The day is sent as yyyy-MM-dd.
        param.Add("date", date.ToString("yyyy-MM-dd"));
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_TAIXIU_DAILYTOP, null,(bool isDone, UnityEngine.WWW response, System.Collections.IDictionary json) => 
        {
            if (isDone)
            {
                // Status "1" with a data section is the only branch that reads lists. A finished
                // request with any other status leaves the four lists as they were.
                if (json[ServerWeb.STATUS].ToString() == "1" && json.Contains(ServerWeb.DATA))
                {
                    Hashtable datas = json[ServerWeb.DATA] as Hashtable;
                    if (datas != null)
                    {
                        Hashtable IP = datas["IP"] as Hashtable;
                        // A missing or empty IP or XU table yields empty lists for that currency
                        // instead of null.
                        if (IP != null && IP.Count>0)
                        {
                            topWin = IP["top_win_users"] as ArrayList;
                            topLose = IP["top_lost_users"] as ArrayList;
                        }
                        else
                        {
                            topWin = new ArrayList();
                            topLose = new ArrayList();
                        }
                        
                        Hashtable XU = datas["XU"] as Hashtable;
                        if (XU != null && XU.Count>0)
                        {
                            topWinXu = XU["top_win_users"] as ArrayList;
                            topLoseXu = XU["top_lost_users"] as ArrayList;
                        }
                        else
                        {
                            topWinXu = new ArrayList();
                            topLoseXu = new ArrayList();
                        }
                    }
                    else
                    {
                        topWin = new ArrayList();
                        topLose = new ArrayList();
                        topWinXu = new ArrayList();
                        topLoseXu = new ArrayList();


                    }
                }
                
            }
            else
            {
                topWin = new ArrayList();
                topLose = new ArrayList();
                topWinXu = new ArrayList();
                topLoseXu = new ArrayList();
            }
            // Sent at the end of every callback, so the view redraws the top lists whether the
            // request succeeded or not.
            Gate.instance.sendNotification(GameNotify.TAIXIU_EVENT_GET_TOP_WIN);
        }, new object[] { param });

    }
}

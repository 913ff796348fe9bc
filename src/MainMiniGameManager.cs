/*
 * Room-level router for mini-game traffic from the SmartFox server. Extension responses are
 * dispatched by their "cmd" string to the TaiXiu, MiniPoker, Wheel, TamQuoc or TayDuKy manager,
 * each handling its own payload. Other commands and other event types are ignored.
 * CreateMiniGameRoom sends the room-creation extension request for a game id.
 */
using System;
using System.Collections.Generic;
using MVC.interfaces;

public class MainMiniGameManager : ManagerSingleton<MainMiniGameManager>,IRoom
{

    #region properties

    /// <summary>
    /// This room exposes no player list; the getter returns null.
    /// </summary>
    public List<IPlayer> playersInRoom
    {
        get
        {
            return null;
        }
    }

    #endregion

    public void Dispose()
    {
    }

    public void OnEventHandler(Sfs2X.Core.BaseEvent evt)
    {
        if (evt.Type == Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE)
        {
            Sfs2X.Entities.Data.SFSObject sfs = (Sfs2X.Entities.Data.SFSObject)evt.Params["params"];
            LobbyModel lobbyModel = SFSDataModelFactory.CreateDataModel<LobbyModel>(sfs);
            // Only these five command names are routed; anything else falls through silently.
            switch ((string)evt.Params["cmd"])
            {
                case "TaiXiu":
                    MiniGameTaiXiuManager.Instance.OnEventHandler(evt);
                    break;
                case "MiniPoker":
                    MiniPokerManager.Instance.OnEventHandler(evt);
                    break;
                case "Wheel":
                    VongQuayManager.Instance.OnEventHandler(evt);
                    break;
                case "TamQuoc":
                    TamQuocManager.Instance.OnEventHandler(evt);
                    break;
                case "TayDuKy":
                    TayDuKyManager.Instance.OnEventHandler(evt);
                    break;
                default:
                    break;
            }

        
        }
    }

    public void OnJoinZoom(Sfs2X.Entities.Room room)
    {
        
    }

    #region Gửi yêu cầu lên server
    /// <summary>
    /// Called by MainMiniGameMediator for both the TaiXiu and the wheel lobby-hall clicks.
    /// </summary>
    public void CreateMiniGameRoom(int gameId)
    {
        NetworkEngine.SendExtentionRequest(new CreatNuoiGaRoomRequest(gameId));
    }

    #endregion
}

/*
 * Handles extension events for the wheel mini game. It reads each event's "command" byte, builds a
 * data model from the payload and sends it as a Gate notification; VongQuayMediator delivers those
 * to the view. It also holds the results list and sends the start request. Its IRoom members and
 * several overrides are empty.
 */
using System;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System.Collections.Generic;
using Sfs2X.Entities;

public class VongQuayManager : GamePlayBase<VongQuayManager> ,IDisposable,IRoom
{
    public List<string[]> results;
    public System.Collections.ArrayList BXH;

    public VongQuayManager()
    {
        results = new List<string[]>();
    }

    #region IRoom implementation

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

    #endregion

    public override void OnRefreshGame(SFSObject obj)
    {
    }

    public override void RegisterCommandHandler()
    {
    }

    /// <summary>
    /// Opens the wheel window on every update before looking at the payload. "action" is checked
    /// before "awards", so a payload with both is handled only as an action, and actions other than
    /// CHAT_ANNOUNCEMENT are dropped.
    /// </summary>
    public void OnUpdateGame(SFSObject sfsObject)
    {
		UIManager.Instance.openWindow ("ui_MiniGame_VongQuay");
        if (sfsObject.ContainsKey("action"))
        {
            if (sfsObject.GetByte("action") == (byte)Game1C2Flags.CHAT_ANNOUNCEMENT)
            {
                UpdateUserAwardsModel model = SFSDataModelFactory.CreateDataModel<UpdateUserAwardsModel>(sfsObject);
                MVC.entrance.gate.Gate.instance.sendNotification((int)MiniGameNotifyId.VQ_UPDATE_USER_AWARDS, model);
            }
        }
        else if (sfsObject.ContainsKey("awards"))
        {
            UpdateDataVongQuayModel model = SFSDataModelFactory.CreateDataModel<UpdateDataVongQuayModel>(sfsObject);
            MVC.entrance.gate.Gate.instance.sendNotification((int)MiniGameNotifyId.VQ_UPDATE_VIEW, model);
        }
    }

    public void ShowMessage(SFSObject sfsObject)
    {
        if (sfsObject.ContainsKey("content"))
        {
            UIManager.Instance.ShowMessage(sfsObject.GetUtfString("content"));
        }
    }

    /// <summary>
    /// A "result" payload takes precedence over "action". GIFT_COUNT packs count and time as a
    /// two-element object array, which the mediator reads back as two ints.
    /// </summary>
    public void ShowFinish(SFSObject sfsObject)
    {
        if (sfsObject.ContainsKey("result"))
        {
            FinishMiniPokerModel model = SFSDataModelFactory.CreateDataModel<FinishMiniPokerModel>(sfsObject);
            MVC.entrance.gate.Gate.instance.sendNotification((int)MiniGameNotifyId.VQ_FINISH, model);
        }
        else if (sfsObject.ContainsKey("action"))
        {
            if (sfsObject.GetByte("action") == (byte)Game1C2Flags.GIFT_COUNT)
            {
                MVC.entrance.gate.Gate.instance.sendNotification((int)MiniGameNotifyId.VQ_GET_SHOW_FREE, new object[2] { sfsObject.GetInt("count"), sfsObject.GetInt("time") });
            }
        }
    }

    #region Event handler
    /// <summary>
    /// Events without "command" are ignored, and FINISHGAME or unlisted commands do nothing.
    /// </summary>
    public void OnEventHandler(BaseEvent evt)
    {
        SFSObject sfsObject = (SFSObject)evt.Params["params"];
        Utility.ShowDebugLog(SFSDataModelFactory.GetSfsObjectString(sfsObject));
        if (sfsObject.ContainsKey("command"))
        {
            byte command = sfsObject.GetByte("command");
            switch ((GamePlayCommand)command)
            {
                case GamePlayCommand.UPDATEGAME:
                    OnUpdateGame(sfsObject);
                    break;
                case GamePlayCommand.GAMEPLAY:
                    ShowFinish(sfsObject);
                    break;
                case GamePlayCommand.MESSAGE_WARNING:
                    ShowMessage(sfsObject);
                    break;
                case GamePlayCommand.FINISHGAME:
                    break;
            }
        }
    }
    #endregion

    public void StartGame(string currency)
    {
        // Uses the Wheel enum name as the extension command, with the chosen currency.
        NetworkEngine.SendMiniGameExtensionRequest(EGame.Wheel.ToString(), new StartVongQuayModel(currency), room);
    }

    public void OnJoinZoom(Sfs2X.Entities.Room room)
    {
    }
}

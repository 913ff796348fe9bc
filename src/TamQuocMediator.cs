/*
 * Connects Gate notifications to TamQuocView. listReferNotification names the six Tam Quoc
 * messages it receives, and handleNotification casts each body to the type that message carries
 * and calls the matching view method. The default id 43 is the one TamQuocView registers and
 * removes.
 */
using MVC.entrance.gate;
using MVC.interfaces;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TamQuocMediator : ViewMediator
{
    public TamQuocMediator(TamQuocView view, uint id = 43) : base(id, view)
    {

    }

    public override IList<uint> listReferNotification()
    {
        return new List<uint>()
        {
            MsgConstant.MSG_SHOW_JAR_TAMQUOC,
            MsgConstant.MSG_ROTATE_TAMQUOC,
            MsgConstant.MSG_FINISH_GAME_TAMQUOC,
            MsgConstant.MSG_RESET_GAME_TAMQUOC,
            MsgConstant.MSG_SHOW_ITEM_INFO_TAMQUOC,
            MsgConstant.MSG_UPDATEJAR_TAMQUOC,
        };
    }

    public override void handleNotification(INotification notification)
    {
        var view = _viewComponent as TamQuocView;
        // If the view component is not a TamQuocView, every notification is dropped.
        if (view != null)
        {
            switch (notification.notifyId)
            {
                case MsgConstant.MSG_SHOW_JAR_TAMQUOC:
                    view.ShowJar((Hashtable)notification.body);
                    break;
                case MsgConstant.MSG_ROTATE_TAMQUOC:
                    // The rotate body must be an int[]; it is copied into a list for onStartGame.
                    List<int> start = new List<int>((int[])notification.body);
                    view.onStartGame(start);
                    break;
                case MsgConstant.MSG_FINISH_GAME_TAMQUOC:
                    view.HandFinish((SlotItemsInforModel)notification.body);
                    break;
                case MsgConstant.MSG_RESET_GAME_TAMQUOC:
                    view.ResetGame();
                    break;
                case MsgConstant.MSG_SHOW_ITEM_INFO_TAMQUOC:
                    view.ShowPhanThuong((ItemInfoModel)notification.body);
                    break;
                case MsgConstant.MSG_UPDATEJAR_TAMQUOC:
                    view.UpdateJar((JarUpdate)notification.body);
                    break;
                default:
                    break;
            }
        }
    }
}

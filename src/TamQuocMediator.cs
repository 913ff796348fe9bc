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

    /// <summary>
    /// This list has to match the IDs TamQuocManager sends; any ID not listed here never reaches
    /// handleNotification.
    /// </summary>
    public override IList<uint> listReferNotification()
    {
        return new List<uint>()
        {
            372,
            379,
            380,
            381,
            382,
            378,
        };
    }

    public override void handleNotification(INotification notification)
    {
        var s = _viewComponent as TamQuocView;
        // Notifications are dropped if the view component isn't a TamQuocView.
        if (s != null)
        {
            switch (notification.notifyId)
            {
                case 372:
                    s.ShowJar((Hashtable)notification.body);
                    break;
                case 379:
                    List<int> start = new List<int>((int[])notification.body);
                    s.onStartGame(start);
                    break;
                case 380:
                    s.HandFinish((SlotItemsInforModel)notification.body);
                    break;
                case 381:
                    s.ResetGame();
                    break;
                case 382:
                    s.ShowPhanThuong((ItemInfoModel)notification.body);
                    break;
                case 378:
                    s.UpdateJar((JarUpdate)notification.body);
                    break;
                default:
                    break;
            }
        }
    }
}

/*
 * Connects VongQuayView to Gate notifications. listReferNotification names the ids it listens for,
 * and handleNotification casts each body to the type its sender packed before calling the view.
 * Nothing happens unless the view component is a VongQuayView.
 */
using UnityEngine;
using System.Collections;
using MVC.entrance.gate;
using MVC.interfaces;
using System.Collections.Generic;

public class VongQuayMediator : ViewMediator
{
    public VongQuayMediator(VongQuayView view, uint id = (int)MiniGameComponentId.MINIGAME_VONGQUAY) : base(id, view) { }

    public override IList<uint> listReferNotification()
    {
        return new List<uint>() { (int)MiniGameNotifyId.VQ_UPDATE_VIEW, (int)MiniGameNotifyId.VQ_START, (int)MiniGameNotifyId.VQ_FINISH ,(int)MiniGameNotifyId.VQ_GET_SHOW_FREE,(int)MiniGameNotifyId.VQ_UPDATE_USER_AWARDS,UIType.UI_MONEY_FEATURE };
    }

    public override void handleNotification(INotification notification)
    {
        VongQuayView view = _viewComponent as VongQuayView;
        if (view != null)
        {
            switch (notification.notifyId)
            {
                case UIType.UI_MONEY_FEATURE:
                    object[] userData = (object[])notification.body;
                    // The body array carries the amount at index 1, parsed as a long, and strings
                    // at indices 3 and 0, passed in that order.
                    view.updateMoney(long.Parse(userData[1].ToString()), (string)userData[3], (string)userData[0]);
                    break;
                case (int)MiniGameNotifyId.VQ_UPDATE_VIEW:
                    view.UpdateData((UpdateDataVongQuayModel)notification.body);
                    break;
                case (int)MiniGameNotifyId.VQ_START:
                    // The start request goes to the manager, not to the view.
                    VongQuayManager.Instance.StartGame((string)notification.body);
                    break;
                case (int)MiniGameNotifyId.VQ_FINISH:
                    view.Quay((FinishMiniPokerModel)notification.body);
                    break;
                case (int)MiniGameNotifyId.VQ_GET_SHOW_FREE:
                    object[] listShowFree = (object[])notification.body;
                    // Count and time, in the order ShowFinish packs them.
                    view.ShowFree((int)listShowFree[0], (int)listShowFree[1]);
                    break;
                case (int)MiniGameNotifyId.VQ_UPDATE_USER_AWARDS:
                    // The awards display runs as a coroutine on the view.
                    view.StartCoroutine(view.ShowUserAwards((UpdateUserAwardsModel)notification.body));
                    break;
            }
        }
    }
}

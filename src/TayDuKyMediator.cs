/*
 * Passes TayDuKy notifications to its TayDuKyView. listReferNotification names the six ids this
 * mediator listens to. handleNotification casts each body to the type the manager sent and calls
 * the matching view method. When the view component is not a TayDuKyView, every notification is
 * dropped.
 */
using MVC.interfaces;
using System.Collections.Generic;
using MVC.entrance.gate;
using System.Collections;
public class TayDuKyMediator : ViewMediator
{
    /// <summary>
    /// The id defaults to TayDuKyNotify.ID_VIEW when none is given.
    /// </summary>
    public TayDuKyMediator(TayDuKyView view, uint id = (uint)TayDuKyNotify.ID_VIEW)
        : base(id, view)
    {

    }

    public override IList<uint> listReferNotification()
    {
        // Each id handled in the switch below appears in this list.
        return new List<uint>() { (uint)TayDuKyNotify.SHOW_JAR,
                                   (uint)TayDuKyNotify.RESULT,
                                   (uint)TayDuKyNotify.FINISH,
                                   (uint)TayDuKyNotify.RESET,
                                   (uint)TayDuKyNotify.UPDATE_SHOP,
                                   (uint)TayDuKyNotify.UPDATE_JAR
        };
    }

    public override void handleNotification(INotification notification)
    {
        TayDuKyView view = _viewComponent as TayDuKyView;
        if (view != null)
        {
            switch (notification.notifyId)
            {
                case ((uint)TayDuKyNotify.SHOW_JAR):
                    // The body must be the Hashtable that GetJar sends; any other type throws
                    // InvalidCastException.
                    view.ShowJar((Hashtable)notification.body);
                    break;
                case ((uint)TayDuKyNotify.RESULT):
                    // The manager sends an int[] for RESULT; it is copied into a new list before
                    // the view gets it.
                    List<int> lstCard = new List<int>((int[])notification.body);
                    view.onStartGame(lstCard);
                    break;
                case ((uint)TayDuKyNotify.FINISH):
                    view.HandFinish((SlotItemsInforModel)notification.body);
                    break;
                case ((uint)TayDuKyNotify.RESET):
                    view.ResetGame();
                    break;
                case ((uint)TayDuKyNotify.UPDATE_SHOP):
                    view.ShowPhanThuong((ItemInfoModel)notification.body);
                    break;
                case ((uint)TayDuKyNotify.UPDATE_JAR):
                    view.UpdateJar((JarUpdate)notification.body);
                    break;
            }
        }
    }
}

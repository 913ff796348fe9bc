/*
 * Connects a MiniPokerView to the notification system: listReferNotification names the ids this
 * mediator subscribes to, and handleNotification casts each body to the shape its case expects and
 * passes it to the view, except the start, which goes to MiniPokerManager. The casts are
 * unchecked, so a sender must send exactly those shapes or the cast throws.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.interfaces;

/// <summary>
/// Relays Mini Poker's notifications (281-288 of MsgConstant, and balances) to its window, and the
/// window's start to the manager.
/// </summary>
public class MiniPokerMediator : ViewMediator
{
    public MiniPokerMediator(MiniPokerView view, uint id = 34) : base(id, view)
    {
    }

    public override IList<uint> listReferNotification()
    {
        return new List<uint>()
        {
            MsgConstant.MSG_UPDATEGAME_MINIPOKER,
            MsgConstant.MSG_START_MINIPOKER,
            MsgConstant.MSG_ROTATE_MINIPOKER,
            MsgConstant.MSG_FINISH_MINIPOKER,
            MsgConstant.MSG_SHOWJAR_MINIPOKER,
            MsgConstant.MSG_UPDATEJAR_MINIPOKER,
            MsgConstant.MSG_SHOWTOP_MINIPOKER,
            UIType.UI_MONEY_FEATURE
        };
    }

    public override void handleNotification(INotification notification)
    {
        // If the component is not a MiniPokerView, every notification is ignored.
        MiniPokerView view = _viewComponent as MiniPokerView;
        if (view != null)
        {
            switch (notification.notifyId)
            {
                case MsgConstant.MSG_UPDATEGAME_MINIPOKER:
                    view.ShowBetting((BettingList)notification.body);
                    break;
                case MsgConstant.MSG_START_MINIPOKER:
                    // The first item must be a boxed long and the second a string; a boxed int in
                    // the first place fails the unboxing cast.
                    object[] start = (object[])notification.body;
                    MiniPokerManager.Instance.StartGame((long)start[0], (string)start[1]);
                    break;
                case MsgConstant.MSG_ROTATE_MINIPOKER:
                    object[] deal = (object[])notification.body;
                    // The deal body carries the card bytes and one further byte.
                    view.InitNewCard((byte[])deal[0], (byte)deal[1]);
                    break;
                case MsgConstant.MSG_FINISH_MINIPOKER:
                    view.ShowFinishGame((PlayerMiniPokerModel)notification.body);
                    break;
                case MsgConstant.MSG_SHOWJAR_MINIPOKER:
                    view.ShowJar((Hashtable)notification.body);
                    break;
                case MsgConstant.MSG_UPDATEJAR_MINIPOKER:
                    JarUpdate jar = (JarUpdate)notification.body;
                    view.ShowJar(jar.extraParams.betting, jar.money, jar.currency);
                    break;
                case MsgConstant.MSG_SHOWTOP_MINIPOKER:
                    view.ShowTop();
                    break;
                case UIType.UI_MONEY_FEATURE:
                    object[] userData = (object[])notification.body;
                    // userData[1] is read through ToString and long.Parse, so a boxed int 1000250
                    // or the text "1000250" both give 1000250L; items 0 and 3 must be strings.
                    view.updateMoney(long.Parse(userData[1].ToString()), (string)userData[3], (string)userData[0]);
                    break;
            }
        }
    }
}

/*
 * Links MiniGameView to the notification gate. It subscribes to six notifications and turns each
 * one into a view call or a room-creation request. The TaiXiu countdown and wheel free-time
 * strings go to the view as display text. The wheel "free" flag toggles its badge, and the
 * menu-open notice shows the mini-game menu. Clicks on the TaiXiu or wheel lobby-hall entry send
 * the game id in the body to MainMiniGameManager.CreateMiniGameRoom.
 */
using UnityEngine;
using System.Collections.Generic;
using MVC.interfaces;
using MVC.entrance.gate;

public class MainMiniGameMediator : ViewMediator
{
    public MainMiniGameMediator(MiniGameView view, uint id = GameNotify.MAIN_MINIGAME_MENT) : base(id, view)
    {
    }

    /// <summary>
    /// Only ids in this list reach handleNotification.
    /// </summary>
    public override IList<uint> listReferNotification()
    {
        return new List<uint>()
        {
            GameNotify.SHOW_TIME_TAIXIU,
            GameNotify.TAIXIU_GAME_ON_CLICK_LOBBYHALL,
            GameNotify.VONGQUAY_GAME_ON_CLICK_LOBBYHALL,
            GameNotify.MAIN_MINIGAME_MENT_OPEN,
            GameNotify.EVENT_VONGQUAY_SHOW_FREE,
            GameNotify.EVENT_VONGQUAY_FREE_TIME_2MIN
        };
    }

    public override void handleNotification(INotification notification)
    {
        // If the mediator holds anything other than a MiniGameView, every notification is dropped.
        var miniGameView = _viewComponent as MiniGameView;
        if (miniGameView != null)
        {
            switch (notification.notifyId)
            {
                case GameNotify.SHOW_TIME_TAIXIU:
                    // The body casts must match what senders put in: a string here and in the
                    // free-time case, an int for both room-creation cases, a bool for the free
                    // flag.
                    miniGameView.ShowTimeTaiXiu((string)notification.body);
                    break;
                case GameNotify.TAIXIU_GAME_ON_CLICK_LOBBYHALL:
                    MainMiniGameManager.Instance.CreateMiniGameRoom((int)notification.body);
                    break;
                 case GameNotify.VONGQUAY_GAME_ON_CLICK_LOBBYHALL:
                    MainMiniGameManager.Instance.CreateMiniGameRoom((int)notification.body);
                    break;
                 case GameNotify.MAIN_MINIGAME_MENT_OPEN:
                    miniGameView.ShowMiniGame();
                    break;
                case GameNotify.EVENT_VONGQUAY_SHOW_FREE:
                    miniGameView.ShowFreeVongQuay((bool)notification.body);
                    break;
                case GameNotify.EVENT_VONGQUAY_FREE_TIME_2MIN:
                    miniGameView.ShowTimeFreeVongQuay((string)notification.body);
                    break;
                default:
                    break;

            }
        }
    }
}

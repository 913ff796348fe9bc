/*
 * Links MiniGameTaiXiuView to the notification gate. It subscribes to twelve notifications and
 * unpacks each body into a typed view call. Most come from MiniGameTaiXiuManager's server
 * handlers: pots, bet values, state changes, results, player bets, countdown, idle time and top
 * lists. Money-button clicks come from BtnMoneyScripts, and one notification starts the manager's
 * command processing. Each cast assumes the exact body type its sender used, so sender and
 * mediator must change together.
 */
using UnityEngine;
using System.Collections.Generic;
using MVC.interfaces;
using MVC.entrance.gate;

public class MiniGameTaiXiuMediator : ViewMediator
{
    public MiniGameTaiXiuMediator(MiniGameTaiXiuView view, uint id = GameNotify.MINIGAME_TAIXIU_VIEW) : base(id, view)
    {
    }

    public override IList<uint> listReferNotification()
    {
        return new List<uint>() 
        { 
            GameNotify.LOAD_PLAYER_BET_TAIXIU, 
            GameNotify.TAIXIU_LIST_MONEY ,
            GameNotify.RESP_PLUGIN_GAME,
            GameNotify.ON_CHANGE_GAME_STATE_TAIXIU,
            GameNotify.FINISH_GAME_TAIXIU,
            GameNotify.TAIXIU_BET_MONEY_ONCLICK,
            GameNotify.BETTING_PLAYER_CHANGE,
            GameNotify.SHOW_TIME_START_TAIXIU,
            GameNotify.TAIXIU_HISTORY_RESULT,
            GameNotify.TAIXIU_EVENT_GET_TOP_WIN,
            GameNotify.TAIXIU_UPDATE_NEXT_ROOM_ID,
			GameNotify.UPDATE_MONEY_EVENT

        };
    }

    public override void handleNotification(INotification notification)
    {

        // If the mediator holds anything other than a MiniGameTaiXiuView, every notification is
        // dropped.
        var miniGameTaiXiu = _viewComponent as MiniGameTaiXiuView;
        if (miniGameTaiXiu != null)
        {
            switch (notification.notifyId)
            {
                case GameNotify.TAIXIU_UPDATE_NEXT_ROOM_ID:
                    // timeId is taken only while it is zero or negative, so later idle-time values
                    // are ignored until the view clears it.
                    if (miniGameTaiXiu.timeId <= 0)
                    {
                        miniGameTaiXiu.timeId = (long)notification.body;
                    }
                    break;
		        case GameNotify.TAIXIU_HISTORY_RESULT:
				    miniGameTaiXiu.OpentMiniGameTaiXiu ();
				    break;
				case GameNotify.TAIXIU_BET_MONEY_ONCLICK:
				    miniGameTaiXiu.HandOnclikButtonMoney ((long)notification.body);
                    break;
                case GameNotify.LOAD_PLAYER_BET_TAIXIU:
                    // The manager sends one currency's PotsTaiXiuModel[] per notification, so this
                    // can run twice for one message.
                    miniGameTaiXiu.HandBet((PotsTaiXiuModel[]) notification.body);
                	break;
				case GameNotify.TAIXIU_LIST_MONEY:
                    miniGameTaiXiu.SetValueButtonMoney((BettingValue) notification.body);
                	break;
                case GameNotify.RESP_PLUGIN_GAME:
                    // The only case that acts on the manager rather than the view: it starts its
                    // command processing.
                    GamePlayBase<MiniGameTaiXiuManager>.Instance.StartProcessCommand();
                	break;
                case GameNotify.ON_CHANGE_GAME_STATE_TAIXIU:
                    miniGameTaiXiu.HandChangeState((GameStateModel)notification.body);
                	break;
               case GameNotify.FINISH_GAME_TAIXIU:
                    miniGameTaiXiu.HandFinishGame((FinishTaiXiuModel)notification.body);
                    break;
                case GameNotify.BETTING_PLAYER_CHANGE:
                    miniGameTaiXiu.HandPlayerBet((PlayerBetTaiXiuModel)notification.body);
                    break;
                case GameNotify.SHOW_TIME_START_TAIXIU:
                    object[] values = (object[])notification.body;
                    // Unboxing needs the exact boxed types: values[0] must be a long and values[1]
                    // a byte, as the manager builds them.
                    miniGameTaiXiu.ShowTimeStart((long)values[0], (byte)values[1]);
                    break;
                case GameNotify.TAIXIU_EVENT_GET_TOP_WIN:
                    miniGameTaiXiu.ShowTop();
                    break;
                case GameNotify.UPDATE_MONEY_EVENT:
                    // Body is an object[]; index 1 is parsed as a long through its string form,
                    // and indexes 3 and 0 must be strings.
                    var objs = (object[])notification.body;
                    miniGameTaiXiu.updateMoney(long.Parse(objs[1].ToString()),
						(string)objs[3],(string)objs[0]);
                    break;
                default:
					break;
                   
            }
        }
    }

}

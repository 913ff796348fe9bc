/// <summary>
/// Notification ids of the hall and the mini games, taken from the MsgConstant code of the same
/// meaning, and the ids of their mediators.
/// </summary>
public class GameNotify
{
    /// <summary>
    /// Literal values rather than MsgConstant aliases, unlike the other constants here.
    /// </summary>
    public const uint MAIN_MINIGAME_MENT = 30;
    public const uint MINIGAME_TAIXIU_VIEW = 32;

    /// <summary>
    /// Each alias equals its MsgConstant value, so a mediator listing either name receives the same
    /// notification; only the number decides delivery.
    /// </summary>
    public const uint UPDATE_MONEY_EVENT = MsgConstant.MSG_UPDATE_PLAYER;
    public const uint RESP_PLUGIN_GAME = MsgConstant.MSG_EXTENSION_RESPONSE;
    public const uint TAIXIU_UPDATE_NEXT_ROOM_ID = MsgConstant.MSG_UPDATE_ROOM;
    public const uint SHOW_TIME_START_TAIXIU = MsgConstant.MSG_TIMESTART;

    public const uint SHOW_TIME_TAIXIU = MsgConstant.MSG_SHOWTIME_MINIGAME_TAIXIU;
    public const uint TAIXIU_BET_MONEY_ONCLICK = MsgConstant.MSG_GET_CLIKBUTTON;
    public const uint TAIXIU_HISTORY_RESULT = MsgConstant.MSG_OPEN_MINIGAME_TAIXIU;
    public const uint FINISH_GAME_TAIXIU = MsgConstant.MSG_FINISH_TAIXIU;
    public const uint LOAD_PLAYER_BET_TAIXIU = MsgConstant.MSG_TAIXIU_BET;
    public const uint TAIXIU_LIST_MONEY = MsgConstant.MSG_SET_CHIP_TAIXIU;
    public const uint BETTING_PLAYER_CHANGE = MsgConstant.MSG_BET_TAIXIU;
    public const uint ON_CHANGE_GAME_STATE_TAIXIU = MsgConstant.MSG_CHANGE_STATE;
    public const uint TAIXIU_EVENT_GET_TOP_WIN = MsgConstant.MSG_SHOWTOP_TAIXIU;

    public const uint TAIXIU_GAME_ON_CLICK_LOBBYHALL = MsgConstant.MSG_CREATE_MINIPOKER_ROOM;
    /// <summary>
    /// Program's Click sends this to reopen the mini-game menu before it looks for an item.
    /// </summary>
    public const uint MAIN_MINIGAME_MENT_OPEN = MsgConstant.MSG_SHOW_MINIGAME;
    public const uint VONGQUAY_GAME_ON_CLICK_LOBBYHALL = MsgConstant.MSG_CREATE_VONGQUAY_ROOM;
    public const uint EVENT_VONGQUAY_SHOW_FREE = MsgConstant.MSG_SHOWFREE_MINIGAME_VONGQUAY;
    public const uint EVENT_VONGQUAY_FREE_TIME_2MIN = MsgConstant.MSG_SHOWTIMEFREE_MINIGAME_VONGQUAY;
}

public class UIType
{
    /// <summary>
    /// Same value as GameNotify.UPDATE_MONEY_EVENT; MiniPokerMediator subscribes under this name
    /// and reads the body as an object[] of at least four entries.
    /// </summary>
    public const uint UI_MONEY_FEATURE = MsgConstant.MSG_UPDATE_PLAYER;
}

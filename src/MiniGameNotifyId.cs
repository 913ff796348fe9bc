/// <summary>
/// Wheel notification ids, from MsgConstant's 291-295.
/// </summary>
public enum MiniGameNotifyId
{
    VQ_UPDATE_VIEW = (int)MsgConstant.MSG_UPDATEDATA_VONGQUAY,
    VQ_START = (int)MsgConstant.MSG_START_VONGQUAY,
    VQ_FINISH = (int)MsgConstant.MSG_FINISH_VONGQUAY,
    VQ_GET_SHOW_FREE = (int)MsgConstant.MSG_UPDATEFREE_VONGQUAY,
    VQ_UPDATE_USER_AWARDS = (int)MsgConstant.MSG_UPDATE_USER_AWARDS_VONGQUAY
}

/// <summary>
/// Mediator ids of the mini-game windows; 34 (Mini Poker) and 43 (Tam Quoc) are taken.
/// </summary>
public enum MiniGameComponentId
{
    MINIGAME_VONGQUAY = 35,
    MINIGAME_TAYDUKY = 42
}

/// <summary>
/// Tay Du Ky's notifications, apart from Tam Quoc's 372 and 378-382, since both slot windows can be
/// open at once.
/// </summary>
public enum TayDuKyNotify : uint
{
    ID_VIEW = (uint)MiniGameComponentId.MINIGAME_TAYDUKY,
    SHOW_JAR = MsgConstant.MSG_SHOW_JAR_TAYDUKY,
    UPDATE_JAR = MsgConstant.MSG_UPDATEJAR_TAYDUKY,
    RESULT = MsgConstant.MSG_ROTATE_TAYDUKY,
    FINISH = MsgConstant.MSG_FINISH_GAME_TAYDUKY,
    RESET = MsgConstant.MSG_RESET_GAME_TAYDUKY,
    UPDATE_SHOP = MsgConstant.MSG_SHOW_ITEM_INFO_TAYDUKY
}

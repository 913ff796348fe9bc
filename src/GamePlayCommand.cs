/// <summary>
/// The "command" byte of the game server's messages.
/// </summary>
public enum GamePlayCommand : byte
{
    MESSAGE_WARNING = 7,
    GAMEPLAY = 20,
    UPDATEGAME = 25,
    NEW_MATCH = 26,
    FINISHGAME = 30,
    UPDATE_JAR = 37
}

/// <summary>
/// The "action" byte of a slot's GAMEPLAY message.
/// </summary>
public enum SlotStatus : byte
{
    START_SHOW_ICON_RESULT = 5,
    SHOP = 9
}

/// <summary>
/// The "action" byte of the wheel's messages.
/// </summary>
public enum Game1C2Flags : byte
{
    CHAT_ANNOUNCEMENT = 10,
    GIFT_COUNT = 11
}

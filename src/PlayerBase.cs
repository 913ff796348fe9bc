/// <summary>
/// The seats round a card table.
/// </summary>
public enum ESide
{
    Bottom,
    Right,
    Top,
    Left
}

/// <summary>
/// A player at a card table: the seat and the account.
/// </summary>
public class PlayerBase
{
    public ESide currentSide;
    public UserInfo userInfo;

    public PlayerBase(ESide side, UserInfo info)
    {
        currentSide = side;
        userInfo = info;
    }
}

public class GamePlayPhomView
{
    /// <summary>
    /// The distance between two cards laid side by side.
    /// </summary>
    public static float KHOANG_CACH_X4 = 60f;
}

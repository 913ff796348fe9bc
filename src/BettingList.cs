/// <summary>
/// The bets offered in each currency.
/// </summary>
public class BettingList
{
    public long[] IP { get; set; }
    public long[] XU { get; set; }
}

/// <summary>
/// A player's result in a round: what the balance changed by.
/// </summary>
public class PlayerMiniPokerModel
{
    public string userName { get; set; }
    public long moneyExchange { get; set; }
}

/// <summary>
/// A round's end: Mini Poker's player result, or the wheel's award index.
/// </summary>
public class FinishMiniPokerModel
{
    public int result { get; set; }
    public PlayerMiniPokerModel player { get; set; }
}

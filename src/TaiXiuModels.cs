/// <summary>
/// The dice table as the server sends it on update game.
/// </summary>
public class UpdateGameTaiXiuModel
{
    public PotsTaiXiuList potsList { get; set; }
    public BettingValue bettingValues { get; set; }
    public long time { get; set; }
    public byte gameState { get; set; }
    public long idleTime { get; set; }
}

/// <summary>
/// The two pots of each currency.
/// </summary>
public class PotsTaiXiuList
{
    public PotsTaiXiuModel[] IP { get; set; }
    public PotsTaiXiuModel[] XU { get; set; }
}

/// <summary>
/// One pot: id 0 is Tai (big), 1 is Xiu (small); the total bet on it, how many bet, and the
/// player's own bet.
/// </summary>
public class PotsTaiXiuModel
{
    public byte id { get; set; }
    public string currency { get; set; }
    public long value { get; set; }
    public int count { get; set; }
    public long myValue { get; set; }
}

/// <summary>
/// The chip values of each currency.
/// </summary>
public class BettingValue : BettingList
{
}

/// <summary>
/// A state change: 0 betting, 1 waiting for the result, with the seconds it lasts.
/// </summary>
public class GameStateModel
{
    public byte gameState { get; set; }
    public long time { get; set; }
}

public class PlayerBetTaiXiuModel
{
    public byte action { get; set; }
    public PotsTaiXiuList potsList { get; set; }
}

/// <summary>
/// A round's end: the three dice and the player's result.
/// </summary>
public class FinishTaiXiuModel
{
    public byte[] dices { get; set; }
    public long moneyExchange { get; set; }
    public string currency { get; set; }
}

/// <summary>
/// A slot round's end: the winning lines and the player's result.
/// </summary>
public class SlotItemsInforModel
{
    public SlotAwadsModel[] awards { get; set; }
    public PlayerMiniPokerModel player { get; set; }
}

/// <summary>
/// One winning line: pot is its 1-based payline number, awardType "money" (ratio times the bet) or
/// "jar" (ratio percent of the jar).
/// </summary>
public class SlotAwadsModel
{
    public string awardType { get; set; }
    public int ratio { get; set; }
    public int pot { get; set; }
}

/// <summary>
/// A jar's new amount, pushed by the server, for the bet in extraParams.
/// </summary>
public class JarUpdate
{
    public string currency { get; set; }
    public long money { get; set; }
    public JarExtraParams extraParams { get; set; }
}

public class JarExtraParams
{
    public long betting { get; set; }
}

/// <summary>
/// A slot's update game, read when its window opens.
/// </summary>
public class UpdateGameNuoiGaModel
{
    public byte command { get; set; }
}

/// <summary>
/// A spin request: the bet per line, the chosen paylines and the currency.
/// </summary>
public class StartGPNuoiGaModel
{
    public StartGPNuoiGaModel(long money, byte[] lines, string currency)
    {
        command = (byte)GamePlayCommand.GAMEPLAY;
        action = (byte)SlotStatus.START_SHOW_ICON_RESULT;
        this.money = money;
        this.lines = lines;
        this.currency = currency;
    }

    public byte command { get; set; }
    public byte action { get; set; }
    public long money { get; set; }
    public byte[] lines { get; set; }
    public string currency { get; set; }
}

/// <summary>
/// Asks a slot for its awards table (the SHOP action).
/// </summary>
public class SlotModelRequest
{
    public SlotModelRequest()
    {
        command = (byte)GamePlayCommand.GAMEPLAY;
        action = (byte)SlotStatus.SHOP;
    }

    public byte command { get; set; }
    public byte action { get; set; }
}

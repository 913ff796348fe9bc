/// <summary>
/// The wheel's awards, in the order of the wheel's slices.
/// </summary>
public class UpdateDataVongQuayModel
{
    public AwardsVongQuay[] awards { get; set; }
}

public class AwardsVongQuay
{
    public string description { get; set; }
    public string image { get; set; }
}

/// <summary>
/// Winners to announce, one text each.
/// </summary>
public class UpdateUserAwardsModel
{
    public byte action { get; set; }
    public string[] contents { get; set; }
}

public class StartVongQuayModel
{
    public StartVongQuayModel(string currency)
    {
        command = (byte)GamePlayCommand.GAMEPLAY;
        this.currency = currency;
    }

    public byte command { get; set; }
    public string currency { get; set; }
}

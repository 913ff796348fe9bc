/// <summary>
/// A room list (command 2) or any message read for its command byte.
/// </summary>
public class LobbyModel
{
    public byte command { get; set; }
    public int gameId { get; set; }
    public LobbyRoom[] rooms { get; set; }
}

public class LobbyRoom
{
    public int id { get; set; }
    public string name { get; set; }
}

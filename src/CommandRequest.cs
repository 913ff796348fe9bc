/// <summary>
/// A bare server command for one game, e.g. command 2 asks for its room list.
/// </summary>
public class CommandRequest
{
    public CommandRequest(byte command, int gameId)
    {
        this.command = command;
        this.gameId = gameId;
    }

    public byte command { get; set; }
    public int gameId { get; set; }
}

public class SendJoinRoom
{
    /// <summary>
    /// Command 3 joins a listed room.
    /// </summary>
    public SendJoinRoom(int gameId, int roomId, string password)
    {
        command = 3;
        this.gameId = gameId;
        this.roomId = roomId;
        this.password = password;
    }

    public byte command { get; set; }
    public int gameId { get; set; }
    public int roomId { get; set; }
    public string password { get; set; }
}

/// <summary>
/// Command 4 asks the server to create the game's room and join it; the mini games use it for
/// their single room.
/// </summary>
public class CreatNuoiGaRoomRequest
{
    public CreatNuoiGaRoomRequest(int gameId)
    {
        command = 4;
        this.gameId = gameId;
    }

    public byte command { get; set; }
    public int gameId { get; set; }
}

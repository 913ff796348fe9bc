using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;

/// <summary>
/// Owns the SmartFox client: runs its events each frame and hands every one to
/// GameManager.OnBaseEventPatch, and sends the client's requests.
/// </summary>
public class NetworkEngine : Singleton<NetworkEngine>
{
    /// <summary>
    /// The extension command of requests that belong to no mini game.
    /// </summary>
    public const string ZONE_EXTENSION = "Zone";

    public SmartFox client;

    void Awake()
    {
        client = new SmartFox();
        foreach (string type in new string[] { SFSEvent.CONNECTION, SFSEvent.CONNECTION_LOST, SFSEvent.CONNECTION_RETRY, SFSEvent.CONNECTION_RESUME,
            SFSEvent.SOCKET_ERROR, SFSEvent.ROOM_JOIN, SFSEvent.USER_ENTER_ROOM, SFSEvent.USER_EXIT_ROOM, SFSEvent.EXTENSION_RESPONSE,
            SFSEvent.PING_PONG, SFSEvent.LOGOUT })
        {
            client.AddEventListener(type, OnEvent);
        }
    }

    void Update()
    {
        client.ProcessEvents();
    }

    private void OnEvent(BaseEvent evt)
    {
        Singleton<GameManager>.Instance.OnBaseEventPatch(evt);
    }

    public static bool IsConnect
    {
        get { return Instance.client.IsConnected; }
    }

    public void Disconnect()
    {
        client.Disconnect();
    }

    public static void SendMessage(IRequest request)
    {
        Instance.client.Send(request);
    }

    public static void SendExtentionRequest(object model)
    {
        SendMessage(new ExtensionRequest(ZONE_EXTENSION, SFSDataModelFactory.CreateSFSObject(model)));
    }

    public static void SendMiniGameExtensionRequest(string cmd, object model, Room room)
    {
        SendMessage(new ExtensionRequest(cmd, SFSDataModelFactory.CreateSFSObject(model), room));
    }
}

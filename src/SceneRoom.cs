using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;

/// <summary>
/// The rooms LoadLevel hands a scene's traffic to. Their games are not part of this client, so
/// each takes the events and keeps no state.
/// </summary>
public class SceneRoom : IRoom
{
    public List<IPlayer> playersInRoom
    {
        get { return new List<IPlayer>(); }
    }

    public void OnEventHandler(BaseEvent evt)
    {
    }

    public void OnJoinZoom(Room room)
    {
    }

    public void Dispose()
    {
    }
}

public class LoginManager : SceneRoom { }
public class HallManager : SceneRoom { }
public class LobbyManager : SceneRoom { }
public class GamePlayTLMNManager : SceneRoom { }
public class GamePlayPhomManager : SceneRoom { }
public class GamePlayChanManager : SceneRoom { }
public class GamePlayXocDiaManager : SceneRoom { }
public class GamePlayBaCayManager : SceneRoom { }
public class GamePlayNuoiGaManager : SceneRoom { }
public class GamePlayMauBinhManager : SceneRoom { }
public class GamePlayXitoManager : SceneRoom { }
public class GamePlayLiengManager : SceneRoom { }

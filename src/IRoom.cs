using System;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;

/// <summary>
/// What GameManager hands the SmartFox traffic of the current scene or table to.
/// </summary>
public interface IRoom : IDisposable
{
    List<IPlayer> playersInRoom { get; }
    void OnEventHandler(BaseEvent evt);
    void OnJoinZoom(Room room);
}

public interface IPlayer
{
}

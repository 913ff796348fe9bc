using Sfs2X.Entities;
using Sfs2X.Entities.Data;

/// <summary>
/// Base of the game managers: one instance per game, the SmartFox room it plays in and the command
/// being processed.
/// </summary>
public abstract class GamePlayBase<T> : ManagerSingleton<T> where T : class, new()
{
    public Room room;

    /// <summary>
    /// The command being processed; null when the manager is ready for the next one.
    /// </summary>
    public SFSObject currentCommand;

    public abstract void OnRefreshGame(SFSObject obj);

    public abstract void RegisterCommandHandler();

    public void StartProcessCommand()
    {
        currentCommand = null;
    }
}

using System;
using Sfs2X;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh session for each test, joined as the scene would: the engine, the game server and the
/// web API are the stand-ins, GameManager and NetworkEngine are the project's own.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected readonly GameManager game;
    private WebApiServer web;

    protected HostTest()
    {
        Host.Reset();
        SfsServer.Reset();
        game = Singleton<GameManager>.Instance;
        Singleton<NetworkEngine>.Instance.client.Connect("127.0.0.1", 9933);
        Host.Advance(0.1f);
        game.userInfo = new UserInfo { username = "player", accessToken = "token", money = 1000000, xu = 500000 };
    }

    /// <summary>
    /// The web API stand-in at the address the settings name.
    /// </summary>
    protected WebApiServer Web
    {
        get { return web ?? (web = new WebApiServer(game.stt.api)); }
    }

    public void Dispose()
    {
        if (web != null)
        {
            web.Dispose();
        }
    }

    /// <summary>
    /// The game server sends an extension response; the client takes it on its next frame.
    /// </summary>
    protected static void Server(string cmd, SFSObject data)
    {
        SfsServer.ExtensionResponse(cmd, data);
        Host.Advance(0.05f);
    }

    protected static SFSObject Command(byte command)
    {
        SFSObject data = SFSObject.NewInstance();
        data.PutByte("command", command);
        return data;
    }

    protected static string MessageShown()
    {
        GameObject window = GameObject.Find(UIManager.MESSAGE_WINDOW);
        return window == null ? null : window.GetComponentInChildren<Text>().text;
    }
}

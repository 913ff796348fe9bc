/*
 * Drives GameManager through the simulated SmartFox server and the host clock. The tests check
 * several paths: how joined rooms are routed by group, how lost connections, retries and logouts
 * lead back to Login, and how server commands update the user's balances and reach listeners or
 * the scene room. They also cover level loads, server choice, settings reads, native callbacks and
 * delayed calls. Each test installs a RecordingRoom as the scene room, so it can count what
 * GameManager forwards to the scene. After delivering server traffic, the tests move the clock a
 * short step before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

public class GameManagerTests : HostTest
{
    /// <summary>
    /// A scene's room as LoadLevel would set it, recording what GameManager hands it.
    /// </summary>
    class RecordingRoom : IRoom
    {
        /// <summary>
        /// Every event GameManager forwards to the scene room, in arrival order. Tests count these
        /// to tell scene traffic from mini-game traffic.
        /// </summary>
        public readonly List<BaseEvent> events = new List<BaseEvent>();
        /// <summary>
        /// Rooms handed to OnJoinZoom. Lobby and table joins must land here, and mini-game rooms
        /// must never land here.
        /// </summary>
        public readonly List<Room> joins = new List<Room>();
        /// <summary>
        /// Set when GameManager disposes this room, which LoadLevel is expected to do before
        /// installing the next scene's room.
        /// </summary>
        public bool disposed;
        public List<IPlayer> playersInRoom { get { return null; } }
        public void OnEventHandler(BaseEvent evt) { events.Add(evt); }
        public void OnJoinZoom(Room room) { joins.Add(room); }
        public void Dispose() { disposed = true; }
    }

    /// <summary>
    /// A mediator that keeps the notifications it listens for.
    /// </summary>
    class Listener : ViewMediator
    {
        private readonly uint[] ids;
        public readonly List<INotification> heard = new List<INotification>();
        /// <summary>
        /// Registers with the gate on construction, so a Listener must be created before the
        /// traffic it should hear.
        /// </summary>
        public Listener(params uint[] ids) : base(999, new object()) { this.ids = ids; Gate.instance.registerMediator(this); }
        public override IList<uint> listReferNotification() { return ids; }
        public override void handleNotification(INotification notification) { heard.Add(notification); }
    }

    /// <summary>
    /// xUnit builds a new test instance per test, so each test gets a fresh recording room, which
    /// the constructor installs as the scene room.
    /// </summary>
    private readonly RecordingRoom scene = new RecordingRoom();

    public GameManagerTests()
    {
        game.currentRoom = scene;
    }

    /// <summary>
    /// Hands a raw SmartFox event to the simulated server, then moves the clock 0.05 seconds, the
    /// same step used after joins, before any assertion runs.
    /// </summary>
    private static void Deliver(BaseEvent evt)
    {
        SfsServer.Deliver(evt);
        Host.Advance(0.05f);
    }

    [Fact]
    public void RoomJoinsGoByGroup()
    {
        // Group "hall" makes the room the lobby room, not the table room.
        Room hall = new Room(1, "hall", "Hall");
        SfsServer.JoinRoom(hall);
        Host.Advance(0.05f);
        Assert.Same(hall, game.currentLobbyRoom);

        Room table = new Room(2, "table", "1");
        // Joining a table of group "1" while in the hall makes it the current room and sends
        // exactly one LeaveRoomRequest, for the hall. Both joins reach the scene room in order.
        SfsServer.JoinRoom(table);
        Host.Advance(0.05f);
        Assert.Same(table, game.room);
        Assert.Same(hall, SfsServer.Received.OfType<LeaveRoomRequest>().Single().Room);
        Assert.Equal(new[] { hall, table }, scene.joins);
    }

    /// <summary>
    /// None of these groups may replace game.room or reach the scene room. Each group must end up
    /// held by one mini-game manager.
    /// </summary>
    [Theory]
    [InlineData("7")]
    [InlineData("11")]
    [InlineData("8")]
    [InlineData("9")]
    [InlineData("24")]
    [InlineData("25")]
    public void MiniGameRoomsGoToTheirManagerOnly(string group)
    {
        Room room = new Room(5, "mini", group);
        SfsServer.JoinRoom(room);
        Host.Advance(0.05f);
        // Maps group to the manager expected to hold the room: 7 or 11 go to
        // MiniGameTaiXiuManager, 8 to MiniPokerManager, 9 to VongQuayManager, 24 to
        // TayDuKyManager, and anything else (here 25) to TamQuocManager.
        Room held = group == "7" || group == "11" ? MiniGameTaiXiuManager.Instance.room
            : group == "8" ? MiniPokerManager.Instance.room
            : group == "9" ? VongQuayManager.Instance.room
            : group == "24" ? TayDuKyManager.Instance.room : TamQuocManager.Instance.room;
        Assert.Same(room, held);
        Assert.Null(game.room);
        Assert.Empty(scene.joins);
    }

    /// <summary>
    /// An "idle" reason expects a different message from any other reason. In the third row a
    /// DisconnectEvent subscriber is present at disconnect time: it is told, and no message is
    /// shown. Every row ends on the Login scene.
    /// </summary>
    [Theory]
    [InlineData("idle", "Bạn đã bị mất kết nối tới máy chủ \ndo quá lâu không tương tác!", false)]
    [InlineData("unknown", "Bạn đã bị mất kết nối tới máy chủ!", false)]
    [InlineData("unknown", null, true)]
    public void ConnectionLostGoesBackToLogin(string reason, string message, bool listening)
    {
        game.LoadLevel(ESceneName.Hall);
        bool told = false;
        Action listener = () => told = true;
        ManagerSingleton<EventDispatcher>.Instance.DisconnectEvent += listener;
        // When not listening, the handler is added and removed at once, so the rows differ only in
        // whether a subscriber exists when the connection drops.
        if (!listening)
        {
            ManagerSingleton<EventDispatcher>.Instance.DisconnectEvent -= listener;
        }
        SfsServer.ConnectionLost(reason);
        Host.Advance(0.05f);
        Assert.Equal(message, MessageShown());
        Assert.Equal("Login", Application.loadedLevelName);
        Assert.Equal(listening, told);
        // Removed again so the handler does not stay on the dispatcher after the test.
        ManagerSingleton<EventDispatcher>.Instance.DisconnectEvent -= listener;
    }

    [Fact]
    public void OwnDisconnectTellsTheListenersAndClosesTheWifiWindow()
    {
        game.LoadLevel(ESceneName.Hall);
        // A retry opens the wifi window first, so the test can see that loading Login closes it.
        Deliver(new SFSEvent(SFSEvent.CONNECTION_RETRY));
        bool told = false;
        Action listener = () => told = true;
        ManagerSingleton<EventDispatcher>.Instance.DisconnectEvent += listener;
        // Loading Login from the hall counts as the player's own disconnect: DisconnectEvent
        // listeners are told and the wifi window closes.
        game.LoadLevel(ESceneName.Login);
        Host.Advance(0.05f);
        ManagerSingleton<EventDispatcher>.Instance.DisconnectEvent -= listener;
        Assert.True(told);
        Assert.False(UIManager.Instance.isWindowOpen("ui_wifi"));
    }

    [Fact]
    public void RetryShowsTheWifiWindowUntilResumed()
    {
        // The wifi window stays open from the retry event until a resume event arrives.
        Deliver(new SFSEvent(SFSEvent.CONNECTION_RETRY));
        Assert.True(UIManager.Instance.isWindowOpen("ui_wifi"));
        Deliver(new SFSEvent(SFSEvent.CONNECTION_RESUME));
        Assert.False(UIManager.Instance.isWindowOpen("ui_wifi"));
    }

    /// <summary>
    /// An update naming a user puts the value into money for IP and into xu for XU. It raises one
    /// update-player notification whose body is the user name, the value as text, a null and the
    /// currency. The command still reaches the scene room once.
    /// </summary>
    [Theory]
    [InlineData("XU", 0L, 777L)]
    [InlineData("IP", 777L, 0L)]
    public void NamedBalanceUpdatesTheUserAndTellsTheWindows(string currency, long money, long xu)
    {
        // Both balances start at zero, so the one not named must still be zero afterwards.
        game.userInfo.money = game.userInfo.xu = 0;
        Listener listener = new Listener(MsgConstant.MSG_UPDATE_PLAYER);
        SFSObject data = Command(6);
        data.PutUtfString("userName", "player");
        data.PutLong("value", 777);
        data.PutUtfString("field", "money");
        data.PutUtfString("currency", currency);
        Server("TaiXiu", data);
        Assert.Equal(money, game.userInfo.money);
        Assert.Equal(xu, game.userInfo.xu);
        Assert.Equal(new object[] { "player", "777", null, currency }, (object[])listener.heard.Single().body);
        Assert.Single(scene.events);
    }

    /// <summary>
    /// Without a userName, the "money" key is the player's own balance. It goes to money for IP and
    /// to xu for XU, and raises one update-money notification.
    /// </summary>
    [Theory]
    [InlineData("IP", 555L, 0L)]
    [InlineData("XU", 0L, 555L)]
    public void OwnBalanceUpdatesTheUser(string currency, long money, long xu)
    {
        game.userInfo.money = game.userInfo.xu = 0;
        Listener listener = new Listener(MsgConstant.MSG_UPDATE_MONEY);
        SFSObject data = Command(6);
        data.PutLong("money", 555);
        data.PutUtfString("currency", currency);
        Server("Zone", data);
        Assert.Equal(money, game.userInfo.money);
        Assert.Equal(xu, game.userInfo.xu);
        Assert.Single(listener.heard);
    }

    [Fact]
    public void MiniGameTrafficSkipsTheSceneRoom()
    {
        // A command under a mini-game's name is kept from the scene room. "Zone" traffic and
        // connection events both reach it, which gives the count of two.
        Server("MiniPoker", Command(7));
        Assert.Empty(scene.events);
        Server("Zone", Command(7));
        Assert.Single(scene.events);
        Deliver(new SFSEvent(SFSEvent.CONNECTION));
        Assert.Equal(2, scene.events.Count);
    }

    /// <summary>
    /// A message shows only when its userName matches the logged-in player ("player" here); any
    /// other name shows nothing.
    /// </summary>
    [Theory]
    [InlineData("player", "Xin chào")]
    [InlineData("other", null)]
    public void MessageForOneUser(string userName, string shown)
    {
        SFSObject data = Command(14);
        data.PutUtfString("userName", userName);
        data.PutUtfString("msg", "Xin chào");
        Server("Zone", data);
        Assert.Equal(shown, MessageShown());
    }

    /// <summary>
    /// Builds a room-list command for one game id, with one entry per room id; each entry holds
    /// only its id.
    /// </summary>
    private static SFSObject RoomList(int gameId, params int[] roomIds)
    {
        SFSObject data = Command(2);
        data.PutInt("gameId", gameId);
        SFSArray rooms = SFSArray.NewInstance();
        foreach (int id in roomIds)
        {
            SFSObject room = SFSObject.NewInstance();
            room.PutInt("id", id);
            rooms.AddSFSObject(room);
        }
        data.PutSFSArray("rooms", rooms);
        return data;
    }

    [Fact]
    public void RoomListJoinsTaiXiusFirstRoomAndPublishesOthers()
    {
        // For Tai Xiu, the first listed room, 41, is joined at once through one extension request
        // carrying roomId 41, and the manager records it; 42 triggers no join.
        Server("Zone", RoomList((int)EGame.TaiXiu, 41, 42));
        ExtensionRequest join = SfsServer.Received.OfType<ExtensionRequest>().Single();
        Assert.Equal(41, join.Parameters.GetInt("roomId"));
        Assert.Equal(41, MiniGameTaiXiuManager.Instance.roomID);

        // For other games, each room is published as its own INITROOM notification with a
        // LobbyRoom body, in list order.
        Listener listener = new Listener(MsgConstant.MSG_INITROOM);
        Server("Zone", RoomList((int)EGame.TLMN, 1, 2));
        Assert.Equal(new[] { 1, 2 }, listener.heard.Select(n => ((LobbyRoom)n.body).id));
    }

    [Fact]
    public void PingAndLogout()
    {
        // The 42 from the ping reply is stored as lagValue.
        SfsServer.Ping(42);
        Host.Advance(0.05f);
        Assert.Equal(42, game.lagValue);

        game.LoadLevel(ESceneName.Hall);
        PlayerPrefs.SetString(Fields.Cache.SAVE_LOGIN_TYPE, "facebook");
        Facebook.Unity.FB.IsLoggedIn = true;
        // A logout in the hall removes the saved login type, logs out of Facebook and loads Login.
        Deliver(new SFSEvent(SFSEvent.LOGOUT));
        Assert.False(PlayerPrefs.HasKey(Fields.Cache.SAVE_LOGIN_TYPE));
        Assert.False(Facebook.Unity.FB.IsLoggedIn);
        Assert.Equal("Login", Application.loadedLevelName);
    }

    /// <summary>
    /// Rows 14 and 15 pass scene ids as casts. Both expect GamePlayTLMNManager and differ only in
    /// game and scene name.
    /// </summary>
    [Theory]
    [InlineData(ESceneName.Hall, EGame.None, typeof(HallManager), "Hall")]
    [InlineData(ESceneName.GameplayBauCua, EGame.BauCua, typeof(GamePlayXocDiaManager), "GameplayBauCua")]
    [InlineData((ESceneName)14, EGame.Sam, typeof(GamePlayTLMNManager), "GameplaySam")]
    [InlineData((ESceneName)15, EGame.TLMN, typeof(GamePlayTLMNManager), "GameplayTLMN")]
    [InlineData(ESceneName.GameplayChan, EGame.Chan, typeof(GamePlayChanManager), "GameplayChan")]
    public void LoadLevelSetsTheGameAndRoom(ESceneName scene, EGame expected, Type room, string loaded)
    {
        game.LoadLevel(scene);
        // The parameter named scene hides the field, so the recording room is reached through
        // this. Loading any level must dispose it.
        Assert.True(this.scene.disposed);
        Assert.Equal(expected, game.GAME);
        Assert.IsType(room, game.currentRoom);
        Assert.Equal(loaded, Application.loadedLevelName);
        Assert.Equal(loaded, GameManager.CurrentScene.ToString());
    }

    [Fact]
    public void SingletonsDestroyedInPlayAreFoundOrMadeAgain()
    {
        // An AudioManager placed in a scene goes with it; the next load plays through another.
        new GameObject().AddComponent<AudioManager>();
        game.LoadLevel(ESceneName.Hall);
        game.LoadLevel(ESceneName.Lobby);
        Assert.NotNull(Singleton<AudioManager>.Instance);

        // Destroying a second UIManager made in play must leave Instance on the first one.
        UIManager first = UIManager.Instance;
        GameObject.Destroy(new GameObject().AddComponent<UIManager>().gameObject);
        Host.Advance(0.05f);
        Assert.Same(first, UIManager.Instance);
    }

    [Fact]
    public void LoginWipesTheSession()
    {
        // Loading Login clears the user and the room, leaves the network disconnected and installs
        // a LoginManager as the scene room.
        game.LoadLevel(ESceneName.Login);
        Assert.Null(game.userInfo);
        Assert.Null(game.room);
        Assert.False(NetworkEngine.IsConnect);
        Assert.IsType<LoginManager>(game.currentRoom);
    }

    [Fact]
    public void ChangeServerKeepsOneCurrent()
    {
        game.serverList.Add(new ServerGameModel { serverAddress = "127.0.0.1", port = 9933, isCurrent = true });
        game.serverList.Add(new ServerGameModel { serverAddress = "127.0.0.1", port = 9934 });
        // A new model with a listed address and port becomes current. An unlisted port 1 changes
        // nothing and 9934 stays current. Exactly one entry is flagged current throughout.
        game.ChangeServer(new ServerGameModel { serverAddress = "127.0.0.1", port = 9934 });
        Assert.Equal(9934, game.serverCurrent.port);
        game.ChangeServer(new ServerGameModel { serverAddress = "127.0.0.1", port = 1 });
        Assert.Equal(9934, game.serverCurrent.port);
        Assert.Single(game.serverList, s => s.isCurrent);
    }

    [Fact]
    public void SettingsAreReadAtStartAndAFailedReadOnlyLogs()
    {
        // The shared instance read its settings at start, which gives this currency name.
        Assert.Equal("XU", game.stt.currentNameXu);
        Host.Reset();
        // After a reset, the streaming assets path points at a folder that does not exist. The new
        // instance's read then fails, and stt is left null rather than the test throwing.
        Application.streamingAssetsPath = Path.Combine(Path.GetTempPath(), "missing");
        GameManager fresh = Singleton<GameManager>.Instance;
        Host.Advance(0.1f);
        Assert.Null(fresh.stt);
    }

    [Fact]
    public void NativeAndSdkCallbacksReachGameManager()
    {
        Host.Reset();
        // The native stubs give strings. Init turns "37" into the battery level 37, keeps the
        // carrier name and raises SimulatorEvent with true for "1".
        AndroidNative.batteryLevel = "37";
        AndroidNative.carrier = "Viettel";
        AndroidNative.simulator = "1";
        bool simulator = false;
        ManagerSingleton<EventDispatcher>.Instance.SimulatorEvent += s => simulator = s;
        GameManager fresh = Singleton<GameManager>.Instance;
        fresh.Init();
        Host.Advance(0.05f);
        Assert.Equal(37, fresh.battaryLevel);
        Assert.Equal("Viettel", fresh.carrerName);
        Assert.True(simulator);

        // Retrieving the push id passes it straight to GameManager as deviceToken, with no clock
        // step needed.
        UM_NotificationController.pushId = "push-1";
        UM_NotificationController.Instance.RetrieveDevicePushId();
        Assert.Equal("push-1", fresh.deviceToken);
    }

    [Fact]
    public void NativeManagerForwardsPickedImages()
    {
        UM_ImagePickResult picked = null;
        ManagerSingleton<EventDispatcher>.Instance.ImageEvent += r => picked = r;
        // Picking from the gallery raises ImageEvent with a result that carries an image.
        Singleton<NativeManager>.Instance.GetImageFromGallery();
        Assert.NotNull(picked.image);
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 1)]
    [InlineData(RuntimePlatform.IPhonePlayer, 0)]
    public void EnteringTheHallRechecksCachedPurchasesOnAndroid(RuntimePlatform platform, int sent)
    {
        Application.platform = platform;
        // Cached purchases are stored as JSON mapping order to receipt. Entering the hall resends
        // receipt1 once on Android and never on iPhone.
        PlayerPrefs.SetString(Fields.Cache.IAP_CHECK_LIST, "{\"order1\":\"receipt1\"}");
        game.LoadLevel(ESceneName.Hall);
        Assert.Equal(sent, SfsServer.Received.OfType<ExtensionRequest>().Count(r => r.Parameters.GetUtfString("purchase") == "receipt1"));
    }

    [Fact]
    public void DelayedCallAndCardLog()
    {
        bool called = false;
        // The delayed call waits its whole second: it has not run after 0.5 seconds but has after
        // 1.1.
        game.FunctionDelay(() => called = true, 1f);
        Host.Advance(0.5f);
        Assert.False(called);
        Host.Advance(0.6f);
        Assert.True(called);

        // Console.Error is swapped only around the card log and restored right after it.
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        // Card bytes 57 and 0 are logged as 2♣ and 1♠, each followed by a space.
        game.TestShowValueCard(new byte[] { 57, 0 });
        Console.SetError(error);
        Assert.Contains("List Card : 2♣ 1♠ ", log.ToString());
    }
}

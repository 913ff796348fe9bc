/*
 * Central singleton that holds the client's session state (server list, logged-in user, joined
 * rooms, device data) and routes SmartFoxServer events to the active scene controller. Awake seeds
 * the device values and starts reading a settings file from streaming assets. Start sets up push
 * notifications and the Facebook SDK. OnBaseEventPatch receives network events, records joined
 * rooms by group id, handles connection loss and balance updates, and forwards the rest to
 * currentRoom. LoadLevel swaps currentRoom, sets GAME and records the scene before loading it, so
 * events reach the new scene's handler only after a LoadLevel call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Sfs2X.Requests;
using Newtonsoft.Json;
using Facebook.Unity;
using MVC.entrance.gate;

public class GameManager : Singleton<GameManager>
{
	
	public HallRoomModel hallScenceSelect { get; set; }

	public List<HallRoomModel> hallRooms = new List<HallRoomModel>();

	public List<HallRoomModel> lstMiniGame = new List<HallRoomModel>();

	public BannerModel banner = new BannerModel();
	
	public SystemModel stt { get; set; }

    /// <summary>
    /// Starts empty in Awake; ChangeServer keeps at most one entry flagged isCurrent.
    /// </summary>
    public List<ServerGameModel> serverList { get; private set; }
    /// <summary>
    /// Percentage that starts at 100 in Awake and is overwritten when the native side calls
    /// BatteryLevelGet.
    /// </summary>
    public int battaryLevel { get; private set; }
    public int lagValue { get; private set; }
    /// <summary>
    /// Returns the first server flagged isCurrent, or null when none is flagged.
    /// </summary>
    public ServerGameModel serverCurrent
    {
        get
        {
            return serverList.Find(x => x.isCurrent);
        }
    }
    
    /// <summary>
    /// Null before login and after LoadLevel(Login); the balance updates in OnBaseEventPatch skip
    /// the local user while it is null.
    /// </summary>
    public UserInfo userInfo { get; set; }
    public CurrencyModel currency = new CurrencyModel();
    
    /// <summary>
    /// Static shortcut to the scene last passed to LoadLevel; it holds the enum default until the
    /// first LoadLevel call.
    /// </summary>
    public static ESceneName CurrentScene
    {
        get
        {
            return Instance._currentScene;
        }
    }

	public bool isShowW = false;

    public static ConfigClient configClient { get; set; }
    /// <summary>
    /// Stays empty until the push-id callback succeeds.
    /// </summary>
    public string deviceToken { get; private set; }
    public string deviceId { get; private set; }
    /// <summary>
    /// Most recent non-mini-game room joined, set in OnBaseEventPatch and cleared when Login is
    /// loaded.
    /// </summary>
    public Room room { get; private set; }
    public Room roomMiniGame { get; set; }
    public long betRoom { get; set; }
    public List<int> lstOpenGameID= new List<int>();
	public bool inReview=false;
    public byte bettingtype = 0;
    public long moneyAutoBuyPoker = 0;
    public bool isRegisOut = false;
    public bool isGetCreateTable = false;
	public string moneyVip=string.Empty;
	public string moneyThuong=string.Empty;

	public bool fromLogin=false;

    public ContactModel contact = null;

	public bool ammg=false;
    
	public bool arms=false;

    public bool adps = false;

    public bool at = false;

    public bool agc = false;

    public bool afb = false;

    public bool adt = false;

    public bool aitx = false;
    public bool asoi = false;
    public bool alm = false;
    public bool ahe = false;
    public bool adc = false;
    public bool ads = false;
    public bool adi = false;

    public string btnWN = string.Empty;
    public string btnWU = string.Empty;
	public string lstEF=string.Empty;
    
    public long checkViewItemLobby = 100;
	
	public string carrerName=string.Empty;

	public string myReferenName=string.Empty;

	public ApiServerModel apiServerCurrent;

    /// <summary>
    /// Set by LoadLevel to the game matching the scene, or to None for Login, Hall and Lobby.
    /// </summary>
    public EGame GAME = EGame.TLMN;

    public EGame MINIGAME = EGame.TaiXiu;

    private ESceneName _currentScene;
    /// <summary>
    /// Receives the events this class does not consume; LoadLevel disposes the old handler and
    /// assigns the new one before loading a scene.
    /// </summary>
    public IRoom currentRoom;
    /// <summary>
    /// Set when a Hall-group room is joined, and cleared when Hall or Login is loaded; joining a
    /// numbered game group leaves this room first.
    /// </summary>
    public Room currentLobbyRoom;
    /// <summary>
    /// Set when a Login-group room is joined; cleared only by loading the Login scene.
    /// </summary>
    public Room currentHallRoom;
    private ErrorEventHandler errorHandler;

    public bool isSolo = false;
    public bool isReceiveEvent = false;
    
    public Transform miniGameTaiXiu;
    /// <summary>
    /// Canvas most recently brought forward; SetCurCanvas resets the previous canvas's sorting
    /// order before replacing it.
    /// </summary>
    public Canvas curCanvas;
    
    /// <summary>
    /// Runs before Start: seeds a default battery level, asks the native side for the real one, and
    /// begins the asynchronous read of the settings file that fills stt.
    /// </summary>
    void Awake()
    {
        battaryLevel = 100;
        GetBatteryLevel();
        deviceId = SystemInfo.deviceUniqueIdentifier;
        deviceToken = string.Empty;
        serverList = new List<ServerGameModel>();
        errorHandler = Singleton<ErrorEventHandler>.Instance;
        // stt stays null until this coroutine finishes, and it remains null if the read fails.
        StartCoroutine(readSystemInfo());
    }

    /// <summary>
    /// Builds a file URL under streaming assets, loads it with WWW and parses the text into a
    /// SystemModel; on error it only logs.
    /// </summary>
    IEnumerator readSystemInfo()
    {
        string prefFile = "phang.txt";
        string url = prefFile;
        
        // A name without a scheme is treated as a relative file and joined onto the streaming
        // assets data folder.
        if (prefFile.IndexOf("://") == -1)
        {
            string streamingAssetsPath = Application.streamingAssetsPath + "/bin/Data/";
			if (streamingAssetsPath == string.Empty)
			{
                streamingAssetsPath = Application.dataPath + "/EditFolder/";
			}
            url = Path.Combine(streamingAssetsPath, prefFile);
        }
        if (Application.platform != RuntimePlatform.OSXWebPlayer && Application.platform != RuntimePlatform.WindowsWebPlayer && !url.Contains("://"))
        {
            url = "file://" + url;
        }
        WWW www = new WWW(url);
        // Yielding on the WWW suspends the coroutine until the download completes.
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Utility.ShowErrorLog(www.error);
        }
        else
        {
            stt = SFSDataModelFactory.CreateDataModel<SystemModel>(www.text);
        }
    }
    
    /// <summary>
    /// Registers analytics and native queries. The string arguments name receiver objects and
    /// methods that get their results by Unity message, so renaming the callback methods below
    /// breaks delivery.
    /// </summary>
    public void Init()
    {
        AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY");
        AndroidNative.CheckSimulator();
		AndroidNative.GetCarrierName ();
        AndroidNative.GetRefererName();
        AppsFlyer.setAppID ("YOUR_APP_ID");
        AppsFlyer.createValidateInAppListener ("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
        AppsFlyer.loadConversionData("GameManager", "didReceiveConversionData", "didReceiveConversionDataWithError");
        AppsFlyer.trackAppLaunch ();
    }
    
    void Start()
    {
        // Clears pending local notifications left from a previous run before asking for the push
        // id.
        UM_NotificationController.Instance.CancelAllLocalNotifications();

        // Subscribed before the request so the result is not missed; OnDestroy unsubscribes.
        UM_NotificationController.OnPushIdLoadResult += OnDeviceTokenLoaded;
        UM_NotificationController.Instance.RetrieveDevicePushId();

        // Keeps the screen from dimming during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Init SDK        
        FB.Init();
    }
    
    /// <summary>
    /// Only triggers the native query; the value arrives later through BatteryLevelGet.
    /// </summary>
    public void GetBatteryLevel()
    {
        AndroidNative.GetBatteryLevel();
    }
    
    /// <summary>
    /// Receives the native reply as text, e.g. "87" becomes 87; int.Parse throws on a non-numeric
    /// string.
    /// </summary>
    public void BatteryLevelGet(string level)
    {
        battaryLevel = int.Parse(level);
    }
    
    /// <summary>
    /// Matches by address and port rather than by reference, so a copy of a listed server works. An
    /// unknown server leaves every flag untouched. Example: if a model matches the second list
    /// entry, all flags are cleared and only that entry is set.
    /// </summary>
    public void ChangeServer(ServerGameModel model)
    {
        ServerGameModel serverFind = serverList.Find(x => x.serverAddress == model.serverAddress && x.port == model.port);
        if (serverFind != null)
        {
            foreach (ServerGameModel item in serverList)
            {
                item.isCurrent = false;
            }
            serverFind.isCurrent = true;
        }
    }

    /// <summary>
    /// Removes the handler from the static event so it stops calling into this destroyed object.
    /// </summary>
    public override void OnDestroy()
    {
        UM_NotificationController.OnPushIdLoadResult -= OnDeviceTokenLoaded;
        base.OnDestroy();
    }

    /// <summary>
    /// Stores the push token on success; on failure deviceToken stays empty.
    /// </summary>
    private void OnDeviceTokenLoaded(UM_PushRegistrationResult res)
    {
        if (res.IsSucceeded)
        {
            deviceToken = res.deviceId;
            Utility.ShowDebugLog("Device token:" + res.deviceId);
        }
        else
        {
            Utility.ShowDebugLog("Error while get deviceToken");
        }
    }

    /// <summary>
    /// Shows only non-empty messages.
    /// </summary>
    private void OnMessageLoaded(string msg)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            UIManager.Instance.ShowMessage(msg);
        }
    }

    /// <summary>
    /// Main dispatcher for SmartFox events. The first two checks are independent ifs, so user enter
    /// and exit events also fall into the final else and are forwarded to currentRoom; the
    /// remaining types form one else-if chain.
    /// </summary>
    public void OnBaseEventPatch(BaseEvent evt)
    {
        if(evt.Type == SFSEvent.USER_EXIT_ROOM)
        {
            Room roomEvt = (Room)evt.Params[Fields.SFSItem.ROOM];
            User userEvt = (User)evt.Params[Fields.SFSItem.USER];
            Utility.ShowErrorLog(userEvt.Name + " out room    " + roomEvt.UserCount);
        }
        if (evt.Type == SFSEvent.USER_ENTER_ROOM)
        {
            Room roomEvt = (Room)evt.Params[Fields.SFSItem.ROOM];
            User userEvt = (User)evt.Params[Fields.SFSItem.USER];
			// Keeps the peak user count seen in any room's enter events.
			if (roomEvt.UserCount > highestUser)
			{
				highestUser = roomEvt.UserCount;
			}
        }
        if (evt.Type == SFSEvent.ROOM_JOIN)
        {
            Room roomEvt = (Room)evt.Params[Fields.SFSItem.ROOM];

            // A null room skips the switch but still notifies currentRoom, passing the previous
            // room value.
            if (roomEvt != null)
            {
                // The group id decides which field records the room. Mini-game groups hand the
                // room to their own manager and return, so room and currentRoom are left
                // untouched.
                switch (roomEvt.GroupId)
                {
                    // Login-group rooms are stored as currentHallRoom as well as room.
                    case "Login":
                        room = roomEvt;
                        currentHallRoom = room;
                        break;
                    case "Hall":
                        room = roomEvt;
                        currentLobbyRoom = room;
                        break;
                    case "Lobby":
                        room = roomEvt;
                        break;
                    case "13":
                    case "16":
                    case "23":
                    case "1":
                    case "2":
                    case "4":
                    case "5":
                    case "19":
                    case "3":
                    case "18":
                    case "21":
                        // Joining a numbered game group leaves the lobby room first;
                        // currentLobbyRoom itself is not cleared here.
                        if (currentLobbyRoom != null)
                        {
                            NetworkEngine.SendMessage(new LeaveRoomRequest(currentLobbyRoom));
                        }

                        room = roomEvt;
                        break;
                    case "6":
                        room = roomEvt;
                        break;
                    case "7":
                        MiniGameTaiXiuManager.Instance.room = roomEvt;
                        return;
                    case "8":
                        MiniPokerManager.Instance.room = roomEvt;
                        return;
                    case "9":
                        VongQuayManager.Instance.room = roomEvt;
                        return;
                    // Groups 7 and 11 both go to the Tai Xiu manager.
                    case "11":
                        MiniGameTaiXiuManager.Instance.room = roomEvt;
                        return;

                    case "25":
                        TamQuocManager.Instance.room = roomEvt;
                        return;

                    case "24":
                        TayDuKyManager.Instance.room = roomEvt;
                        return;
                    default:
                        room = roomEvt;
                        break;
                }
            }

            // Only joins outside the mini-game groups reach here, passing the newly stored room.
            if (currentRoom != null)
            {
                currentRoom.OnJoinZoom(room);
            }
        }
        else if (evt.Type == SFSEvent.CONNECTION_LOST)
        {
            // Closes the reconnect window that CONNECTION_RETRY opened.
            UIManager.Instance.closeWindow("ui_wifi",true);
            string reason = (string)evt.Params["reason"];
            // An idle timeout always shows its message. Other reasons show a generic message only
            // when no disconnect listener is registered and the player is not already on Login.
            if (reason == "idle")
            {
                UIManager.Instance.ShowMessage("Bạn đã bị mất kết nối tới máy chủ \ndo quá lâu không tương tác!");
            }
            else if (ManagerSingleton<EventDispatcher>.Instance.IsDisconnectEventNull() && CurrentScene != ESceneName.Login)
            {
                UIManager.Instance.ShowMessage("Bạn đã bị mất kết nối tới máy chủ!");
            }
            // Loading Login disposes the current handler, clears session state and disconnects if
            // still connected.
            if (CurrentScene != ESceneName.Login)
            {
                LoadLevel(ESceneName.Login);
            }
	        // Listeners are notified after the scene load has been requested.
	        ManagerSingleton<EventDispatcher>.Instance.OnDisconnect();
        }
        else if (evt.Type == SFSEvent.CONNECTION_RETRY)
        {
            Utility.ShowErrorLog("Retrying connection.......");
            // The window stays open until CONNECTION_RESUME or CONNECTION_LOST closes it.
            UIManager.Instance.openWindow("ui_wifi");
        }
        else if(evt.Type == SFSEvent.SOCKET_ERROR)
        {
            Utility.ShowErrorLog("SOCKET_ERROR dispatched when a low level socket error is detected, for example bad/inconsistent data.");
        }
        else if (evt.Type == SFSEvent.CONNECTION_RESUME)
        {
            UIManager.Instance.closeWindow("ui_wifi",true);
            Utility.ShowErrorLog("CONNECTION_RESUME Unfreeze the GUI and let the player continue with the game.");
        }
        else if (evt.Type == SFSEvent.EXTENSION_RESPONSE)
        {
            string cmd = (string)evt.Params["cmd"];
            SFSObject data = (SFSObject)evt.Params["params"];
            
            Utility.ShowDebugLog(SFSDataModelFactory.GetSfsObjectString(data));
            // Mini-game responses go to the mini-game manager and stop here. Command 6 balance
            // updates are the exception: they fall through, so currentRoom also sees them and the
            // shared balance code below runs.
            switch (cmd)
            {
                case "TaiXiu":
				case "MiniPoker":
				case "Wheel":
				case "XoSo":
                case "TamQuoc":
                case "TayDuKy":
                    if (!data.ContainsKey("command") || data.GetByte("command") != 6)
                    {
                        ManagerSingleton<MainMiniGameManager>.Instance.OnEventHandler(evt);
                        return;
                    }
                    break;
            }

            // Non-mini-game responses and command 6 updates reach the active scene handler before
            // the generic command handling below.
            if (currentRoom != null)
            {
                currentRoom.OnEventHandler(evt);
            }

            if (data.ContainsKey("command"))
            {
                byte command = data.GetByte("command");
                if (command == 6)
                {
                    // Full player update. The field must be money. The local user's xu changes
                    // when the currency is XU and money changes otherwise, and MSG_UPDATE_PLAYER
                    // is sent for any user, not only the local one.
                    if (data.ContainsKey("userName") && data.ContainsKey("value") && data.ContainsKey("field") && data.ContainsKey("currency"))
                    {
                        if ("money".Equals(data.GetUtfString("field")))
                        {
                            if (userInfo != null && userInfo.username.Equals(data.GetUtfString("userName"))
                                && data.ContainsKey("currency"))
                            {
                                if (data.GetUtfString("currency").Equals("XU"))
                                {
                                    userInfo.xu = data.GetLong("value");
                                }
                                else
                                {
                                    userInfo.money = data.GetLong("value");
                                }                                        
                            }
                            // The value is passed as text, and the third slot is left null.
                            object[] notifyData = new object[] { data.GetUtfString("userName"), data.GetLong("value").ToString(), null, data.GetUtfString("currency") };
                            Gate.instance.sendNotification(MsgConstant.MSG_UPDATE_PLAYER, notifyData);
                        }
                    }
                    else
                    {
                        // Short form that carries the balance under money. Here currency IP
                        // selects money and anything else selects xu, the opposite default of the
                        // branch above.
                        if (userInfo != null && data.ContainsKey("money") && data.ContainsKey("currency"))
                        {
                            Utility.ShowErrorLog("view money");
                            if (data.GetUtfString("currency")=="IP") {
                                userInfo.money=data.GetLong("money");
                            }
                            else
                            {
                                userInfo.xu=data.GetLong("money");
                            }
                            Gate.instance.sendNotification(MsgConstant.MSG_UPDATE_MONEY);
                        }
                        
                    }
                }
                else if (command == 14)
                {
                    // Shows msg only when it is addressed to the logged-in user; this requires
                    // userInfo to be set.
                    if(data.GetUtfString("userName")==Singleton<GameManager>.Instance.userInfo.username){
                        UIManager.Instance.ShowMessage(data.GetUtfString("msg"));
                    }
                }

                else if (command == 2)
                {
                    // Command 2 carries the room list for one game.
                    LobbyModel roomList = SFSDataModelFactory.CreateDataModel<LobbyModel>(data);						
                    if (roomList != null)
                    {
                        EGame game = (EGame)roomList.gameId;
                        switch (game)
                        {
                            case EGame.TaiXiu:
                                // Tai Xiu remembers the id of the first listed room and joins it
                                // at once; an empty list does nothing.
                                if (roomList.rooms.Length > 0)
                                {
                                    MiniGameTaiXiuManager.Instance.roomID = roomList.rooms[0].id;
                                    NetworkEngine.SendExtentionRequest(new SendJoinRoom(roomList.gameId, MiniGameTaiXiuManager.Instance.roomID, string.Empty));
                                }
                                break;
                            default:
                                if (roomList.rooms.Length > 0)
                                {
                                    // Other games publish one MSG_INITROOM per room, which the
                                    // views use to build their lists.
                                    foreach (LobbyRoom lobbyRoom in roomList.rooms)
                                    {
                                        Gate.instance.sendNotification(MsgConstant.MSG_INITROOM, lobbyRoom);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }
        else if (evt.Type == SFSEvent.PING_PONG)
        {
            // Round-trip lag reported by the ping-pong event.
            lagValue = (int)evt.Params["lagValue"];
        }
        else if (evt.Type == SFSEvent.LOGOUT)
        {
            // Signs out of Facebook and removes the saved login type before returning to Login.
            if (FB.IsLoggedIn)
            {
                Facebook.Unity.FB.LogOut();
            }
            ClearCacheLogin();
            Singleton<GameManager>.Instance.LoadLevel(ESceneName.Login);
        }
        else 
        {
            // Any other event type goes straight to the active handler.
            if (currentRoom != null)
            {
                currentRoom.OnEventHandler(evt);
            }
        }
    }
    
    void Update()
    {
        
    }
	/// <summary>
	/// Peak UserCount seen in enter events; it is only written in OnBaseEventPatch.
	/// </summary>
	int highestUser=0;

    
    void ClearCacheLogin()
    {
        PlayerPrefs.DeleteKey(Fields.Cache.SAVE_LOGIN_TYPE);
    }
    
    /// <summary>
    /// Runs the callback once, after delay seconds of scaled time, on this object's coroutine; it
    /// is dropped if the object is destroyed or its GameObject is deactivated first.
    /// </summary>
    public void FunctionDelay(Action callback, float delay)
    {
        StartCoroutine(_FunctionDelay(callback, delay));
    }
    
    IEnumerator _FunctionDelay(Action callback, float delay)
    {
        yield return new WaitForSeconds(delay);
        callback();
    }


    /// <summary>
    /// Disposes the old handler, picks currentRoom and GAME for the target scene, records the scene
    /// as current, then loads the scene whose name equals the enum member name.
    /// </summary>
    public void LoadLevel(ESceneName scene)
    {
        Singleton<AudioManager>.Instance.PlayBGSound(true);
        if (currentRoom != null)
        {
            currentRoom.Dispose();
        }

        switch (scene)
        {
            // Login resets the session: it clears the user and the room references, signs out of
            // Facebook and disconnects.
            case ESceneName.Login:
                GAME = EGame.None;
                userInfo = null;
                currentLobbyRoom = currentHallRoom=room = null;
                currentRoom = ManagerSingleton<LoginManager>.Instance;
                if (FB.IsLoggedIn)
                {
                    Facebook.Unity.FB.LogOut();
                }
                if (NetworkEngine.IsConnect)
                {
                    Singleton<NetworkEngine>.Instance.Disconnect();
                }
                Singleton<AudioManager>.Instance.StopAllSound();
                break;
            case ESceneName.Hall:
                GAME = EGame.None;
                currentLobbyRoom = null;
                currentRoom = ManagerSingleton<HallManager>.Instance;
                Singleton<AudioManager>.Instance.StopAllSound();
				// Entering Hall retries the billing receipts cached from earlier purchases.
				CheckIAPCache ();
                break;
            case ESceneName.Lobby:
                GAME = EGame.None;
                currentRoom = ManagerSingleton<LobbyManager>.Instance;
                Singleton<AudioManager>.Instance.StopAllSound();
                break;
            case ESceneName.GameplayChan:
                GAME = EGame.Chan;
                currentRoom = GamePlayBase<GamePlayChanManager>.Instance;
                break;
            case ESceneName.GameplayTLMN:
                GAME = EGame.TLMN;
                currentRoom = GamePlayBase<GamePlayTLMNManager>.Instance;
                break;
            case ESceneName.GameplayPhom:
                GAME = EGame.Phom;
                currentRoom = GamePlayBase<GamePlayPhomManager>.Instance;
                break;
            case ESceneName.GameplayXocDia:
                GAME = EGame.XocDia;
                currentRoom = GamePlayBase<GamePlayXocDiaManager>.Instance;
                break;
            case ESceneName.GameplayBauCua:
                GAME = EGame.BauCua;
                // Bau Cua and Roulette share the Xoc Dia handler; only GAME differs.
                currentRoom = GamePlayBase<GamePlayXocDiaManager>.Instance;
                break;
            case ESceneName.GameplayRoulette:
                GAME = EGame.Roulette;
                currentRoom = GamePlayBase<GamePlayXocDiaManager>.Instance;
                break;
            case ESceneName.GameplayBaCay:
                GAME = EGame.BaCay;
                currentRoom = GamePlayBase<GamePlayBaCayManager>.Instance;
                break;
            case ESceneName.GameplayChickenFeed:
                GAME = EGame.ChickenFeed;
                currentRoom = GamePlayBase<GamePlayNuoiGaManager>.Instance;
                break;
            // Scene value 14 is rewritten to GameplaySam, so both the loaded scene and
            // CurrentScene use that name.
            case (ESceneName)14:
                scene = ESceneName.GameplaySam;
                GAME = EGame.Sam;
                currentRoom = GamePlayBase<GamePlayTLMNManager>.Instance;
                break;
            case ESceneName.GameplaySam:
                GAME = EGame.Sam;
                currentRoom = GamePlayBase<GamePlayTLMNManager>.Instance;
                break;
            case ESceneName.GameplayMauBinh:
                GAME = EGame.MauBinh;
                currentRoom = GamePlayBase<GamePlayMauBinhManager>.Instance;
                break;
            case ESceneName.GameplayXiTo:
                GAME = EGame.XiTo;
                currentRoom = GamePlayBase<GamePlayXitoManager>.Instance;
                break;
            case ESceneName.GameplayLieng:
                GAME = EGame.Lieng;
                currentRoom = GamePlayBase<GamePlayLiengManager>.Instance;
                break;
            // Scene value 15 is rewritten to GameplayTLMN in the same way.
            case (ESceneName)15:
                scene = ESceneName.GameplayTLMN;
                GAME = EGame.TLMN;
                currentRoom = GamePlayBase<GamePlayTLMNManager>.Instance;
                break;
            case ESceneName.GameplayPoker:
                GAME = EGame.Poker;
                // Poker is handled by the TLMN manager.
                currentRoom = GamePlayBase<GamePlayTLMNManager>.Instance;
                break;
            // Other scenes keep the current handler and GAME as they were.
            default:
                break;
        }

        _currentScene = scene;
        // Scene names in the build must match the enum member names exactly.
        Application.LoadLevel(scene.ToString());
    }

    /// <summary>
    /// Logs cards as rank followed by suit: the id mod 52 gives the card, the card mod 4 gives the
    /// suit, and the card divided by 4 plus 1 gives the rank. Example: id 53 gives card 1, suit ♣
    /// and rank 1, so "1♣ "; id 10 gives suit ♦ and rank 3.
    /// </summary>
    public void TestShowValueCard(byte[] lstCard)
    {
        string listCard = string.Empty;
        
        foreach (byte cardId in lstCard)
        {
            int card = cardId % 52;
            
            int type = card % 4;
            
            int value = (card) / 4 + 1;
            
            listCard += value;
            
            {
                if (type == 0)
                {
                    listCard += "♠ ";
                }
                else if (type == 1)
                {
                    listCard += "♣ ";
                }
                else if (type == 2)
                {
                    listCard += "♦ ";
                }
                else if (type == 3)
                {
                    listCard += "♥ ";
                }
            }
        }

        Utility.ShowErrorLog("List Card : " + listCard);
    }
	/// <summary>
	/// Reads a JSON string map from PlayerPrefs and, on Android only, re-sends each stored value to
	/// the recharge manager; the keys are ignored, and entries are not removed here.
	/// </summary>
	public void CheckIAPCache()
	{
		Utility.ShowErrorLog ("call check IAPCache");
		if(PlayerPrefs.HasKey(Fields.Cache.IAP_CHECK_LIST))
		{
			Dictionary<string,string> dic = JsonConvert.DeserializeObject<Dictionary<string,string>> (PlayerPrefs.GetString (Fields.Cache.IAP_CHECK_LIST));
			foreach (KeyValuePair<string, string> pair in dic) {
				if (Application.platform == RuntimePlatform.Android) {
					Utility.ShowErrorLog ("call check IAPCache"+pair.Value);
					ManagerSingleton<RechargeManager>.Instance.ReRequestBillingAndroid (pair.Value);
				}
			}
		}
	}
	/// <summary>
	/// Native callback; only the string "1" counts as true.
	/// </summary>
	public void IsSimulator(string value)
	{
        ManagerSingleton<EventDispatcher>.Instance.OnCheckSimulator(value == "1");
	}
	/// <summary>
	/// Native callback that stores the carrier name and forwards it to listeners.
	/// </summary>
	public void CarrierName(string value)
	{
        carrerName = value;
        ManagerSingleton<EventDispatcher>.Instance.OnGetCarrierName(value);
	}

    public void RefererName(string value)
    {
        myReferenName = value;
        ManagerSingleton<EventDispatcher>.Instance.OnRefererName(value);
    }
    /// <summary>
    /// The AppsFlyer callbacks from here on only log their payloads.
    /// </summary>
    public void didReceiveConversionData(string conversionData) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);
    }
    public void didReceiveConversionDataWithError(string error) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got conversion data error = " + error);
    }
    public void didFinishValidateReceipt(string validateResult) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got didFinishValidateReceipt  = " + validateResult);
    }

    public void didFinishValidateReceiptWithError(string error) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got idFinishValidateReceiptWithError error = " + error);
    }
    
    public void onAppOpenAttribution(string validateResult) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got onAppOpenAttribution  = " + validateResult);
    }
    
    public void onAppOpenAttributionFailure(string error) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got onAppOpenAttributionFailure error = " + error);
    }
    
    public void onInAppBillingSuccess() {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got onInAppBillingSuccess succcess");

    }
    
    public void onInAppBillingFailure(string error) {
        Utility.ShowDebugLog ("AppsFlyerTrackerCallbacks:: got onInAppBillingFailure error = " + error);
    }
    
    /// <summary>
    /// Opens or reopens a mini-game window. If the named window object is not in the scene, it asks
    /// the server or a notification to create it; otherwise it resets the view and reopens it. A
    /// null roomInfo does nothing.
    /// </summary>
    public void OnJoinGameMiniGame(HallRoomModel roomInfo)
    {
        GameObject window = null;
        if(roomInfo!=null)
        {
            switch ((EGame)roomInfo.gameId)
            {
                case EGame.TaiXiu:
                    // Tai Xiu acts only for daemon rooms, while MiniPoker, TamQuoc, TayDuKy and
                    // Wheel act only for non-daemon rooms.
                    if (roomInfo.isDaemonRoom)
                    {
                        window = GameObject.Find("ui_MiniGame_TaiXiu");
                        if (window == null)
                        {
                            // Requests the room list as command 2; OnBaseEventPatch handles the
                            // reply and joins the first room.
                            NetworkEngine.SendExtentionRequest(new CommandRequest(2, roomInfo.gameId));
                        }
                        else
                        {
                            Gate.instance.sendNotification(MsgConstant.MSG_OPEN_MINIGAME_TAIXIU);
                            MiniGameTaiXiuView miniGameTaiXiuView = window.GetComponent<MiniGameTaiXiuView>();
                            if (miniGameTaiXiuView != null)
                            {
                                miniGameTaiXiuView.ReOpen();
                            }
                        }
                    }
      
                    break;
                case EGame.MiniPoker:
                    if (!roomInfo.isDaemonRoom)
                    {
                        window = GameObject.Find("ui_MiniGame_MiniPoker");
                        if (window == null)
                        {
                            Gate.instance.sendNotification(MsgConstant.MSG_CREATE_MINIPOKER_ROOM, roomInfo.gameId);
                        }
                        else
                        {
                            MiniPokerView miniPokerView = window.GetComponent<MiniPokerView>();
                            if (miniPokerView != null)
                            {
                                miniPokerView.objBg.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                                miniPokerView.objBanChoi.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                                miniPokerView.ReOpen();
                            }
                        }
                    }
                    break;
                case EGame.TamQuoc:
                    if (!roomInfo.isDaemonRoom)
                    {
                        window = GameObject.Find("ui_MiniGame_TamQuoc");
                        if (window == null)
                        {
                            // Tam Quoc and Tay Du Ky send the same create notice as MiniPoker,
                            // each with its own game id.
                            Gate.instance.sendNotification(MsgConstant.MSG_CREATE_MINIPOKER_ROOM, roomInfo.gameId);
                        }
                        else
                        {
                            TamQuocView tamQuocView = window.GetComponent<TamQuocView>();
                            if (tamQuocView != null)
                            {
                                tamQuocView.objBanChoi.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                                tamQuocView.Content.transform.localPosition = new Vector3(0f, 0f, 0f);
                                tamQuocView.ReOpen();
                            }
                        }
                    }
                    break;
                case EGame.TayDuKy:
                    if (!roomInfo.isDaemonRoom)
                    {
                        window = GameObject.Find("ui_MiniGame_TayDuKy");
                        if (window == null)
                        {
                            Gate.instance.sendNotification(MsgConstant.MSG_CREATE_MINIPOKER_ROOM, roomInfo.gameId);
                        }
                        else
                        {
                            TayDuKyView tayDuKyView = window.GetComponent<TayDuKyView>();
                            if (tayDuKyView != null)
                            {
                                tayDuKyView.objBanChoi.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                                tayDuKyView.Content.transform.localPosition = new Vector3(0f, 0f, 0f);
                                tayDuKyView.ReOpen();
                            }
                        }
                    }
                    break;
                case EGame.Wheel:
                    if (!roomInfo.isDaemonRoom)
                    {
                        window = GameObject.Find("ui_MiniGame_VongQuay");
                        if (window == null)
                        {
                            Gate.instance.sendNotification(MsgConstant.MSG_CREATE_VONGQUAY_ROOM, roomInfo.gameId);
                        }
                        else
                        {
                            VongQuayView view =  window.GetComponent<VongQuayView>();
                            if (view != null)
                            {
                                // Wheel only resets its scale and does not call ReOpen.
                                view.bgGame.transform.localScale= new Vector3(1f, 1f, 1f);
                            }

                        }
                    }
                    break;
				// Xo So opens its window regardless of the daemon flag.
				case EGame.XoSo:
                    UIManager.Instance.openWindow("ui_MiniGame_XoSo");
				break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Resets the current canvas to DragDrop.front's sorting order and moves the Tai Xiu transform
    /// to z = 100 while keeping x and y; each step runs only if its reference is set.
    /// </summary>
    public void DeSelectMiniGameTaiXiu()
    {
        if (Singleton<GameManager>.Instance.curCanvas != null)
        {
            Singleton<GameManager>.Instance.curCanvas.sortingOrder = DragDrop.front;
        }
        if (Singleton<GameManager>.Instance.miniGameTaiXiu != null)
        {
            var oldPos = Singleton<GameManager>.Instance.miniGameTaiXiu.position;
            Singleton<GameManager>.Instance.miniGameTaiXiu.position = new Vector3(oldPos.x, oldPos.y, 100);
        }
    }

    /// <summary>
    /// Resets the outgoing canvas to DragDrop.front before replacing it; the new canvas's order is
    /// left as is.
    /// </summary>
    public void SetCurCanvas(Canvas canvas)
    {
        if (Singleton<GameManager>.Instance.curCanvas != null)
        {
            Singleton<GameManager>.Instance.curCanvas.sortingOrder = DragDrop.front;
        }
        Singleton<GameManager>.Instance.curCanvas = canvas;
    }

}

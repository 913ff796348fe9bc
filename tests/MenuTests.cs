/*
 * Builds the mini-game menu from its layout and drives it through clicks and gate notifications.
 * The tests check which games show and what each click asks of the server. They also check that
 * windows already open are brought back, that web entries open with credentials, and that a
 * destroyed menu stops reacting. The DragDrop, MiniPokerView and PressHandler tests then cover
 * dragging and the sorting order between mini-game canvases. Requests are read from the simulated
 * server's received list, which tests clear when only later traffic matters.
 */
using System.IO;
using System.Linq;
using MVC.entrance.gate;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// The placed menu, set by PlaceMenu and searched by Item and the visibility checks.
    /// </summary>
    GameObject menu;

    /// <summary>
    /// A hall entry for one game id. By default it is not a daemon room and has no web page.
    /// </summary>
    static HallRoomModel Game(int id, bool daemon = false, string url = "")
    {
        return new HallRoomModel { gameId = id, name = "Game " + id, isDaemonRoom = daemon, webview_url = url };
    }

    // The hall places the menu; every game is open unless the test says otherwise.
    void PlaceMenu(params HallRoomModel[] games)
    {
        // The open-game list is filled only when the test left it empty, so a test can open just a
        // subset first.
        game.lstMiniGame.AddRange(games);
        if (game.lstOpenGameID.Count == 0)
        {
            game.lstOpenGameID.AddRange(games.Select(g => g.gameId));
        }
        // Activated and given a tenth of a second, so its items exist before tests look them up.
        menu = Layouts.MiniGameMenu();
        menu.SetActive(true);
        Host.Advance(0.1f);
    }

    MiniGameItem Item(int gameId)
    {
        // Searches inactive items too and skips any without roomInfo. Single throws unless exactly
        // one item matches.
        return menu.GetComponentsInChildren<MiniGameItem>(true).Single(x => x.roomInfo != null && x.roomInfo.gameId == gameId);
    }

    void Click(int gameId)
    {
        // Invokes the button's listeners directly, then moves the clock so the click's effects
        // have happened.
        Item(gameId).GetComponent<Button>().onClick.Invoke();
        Host.Advance(0.05f);
    }

    static ISFSObject[] Sent()
    {
        // Parameters of every extension request received so far, in order.
        return SfsServer.Received.OfType<ExtensionRequest>().Select(r => r.Parameters).ToArray();
    }

    [Fact]
    public void MenuShowsTheOpenGamesWithTheirIcons()
    {
        // Icon 8 is a local resource file, while icon 7 is answered by the web stub under the
        // settings' API address.
        string folder = Path.Combine(Path.GetTempPath(), "menu-icons");
        Directory.CreateDirectory(Path.Combine(folder, "IconGame"));
        File.WriteAllBytes(Path.Combine(folder, "IconGame", "8.png"), new byte[] { 1, 2, 3 });
        Resources.folder = folder;
        Web.Answer("icon/7.png", "icon");
        HallRoomModel taiXiu = Game(7, true);
        taiXiu.logo = game.stt.api + "icon/7.png";
        // Only 7, 8 and 9 are open, so 25 is placed but hidden. PlaceMenu keeps this list because
        // it is not empty.
        game.lstOpenGameID.AddRange(new[] { 7, 8, 9 });
        PlaceMenu(taiXiu, Game(8), Game(9), Game(25));

        // Game 8's texture takes its file's name. Game 7's downloaded texture is also stored on
        // its hall model. Game 9 shows the free badge and game 8 does not.
        Assert.Equal("8", Item(8).image.texture.name);
        Assert.NotNull(Item(7).image.texture);
        Assert.Same(Item(7).image.texture, taiXiu.image);
        Assert.Equal("Game 8", Item(8).txtGameName.text);
        Assert.True(Item(7).gameObject.activeSelf && Item(8).gameObject.activeSelf && Item(9).gameObject.activeSelf);
        Assert.False(Item(25).gameObject.activeSelf);
        Assert.True(Item(9).imgFree.gameObject.activeSelf);
        Assert.False(Item(8).imgFree.gameObject.activeSelf);
    }

    /// <summary>
    /// Daemon game 7 asks with 2. Non-daemon 8, 24, 25 and 9 ask with 4. The opposite daemon flag
    /// sends nothing. Game 10 sends nothing but opens the XoSo window. Every click hides the menu
    /// list.
    /// </summary>
    [Theory]
    [InlineData(7, true, 2)]
    [InlineData(7, false, 0)]
    [InlineData(8, false, 4)]
    [InlineData(8, true, 0)]
    [InlineData(24, false, 4)]
    [InlineData(25, false, 4)]
    [InlineData(9, false, 4)]
    [InlineData(9, true, 0)]
    [InlineData(10, false, 0)]
    public void ClickAsksTheServerForTheGame(int gameId, bool daemon, byte command)
    {
        PlaceMenu(Game(gameId, daemon));
        Click(gameId);

        Assert.False(menu.transform.Find("listMiniGame").gameObject.activeSelf);
        ISFSObject[] sent = Sent();
        // A zero in the data means no request; otherwise there is exactly one, carrying that
        // command and the game id.
        Assert.Equal(command == 0 ? 0 : 1, sent.Length);
        if (command != 0)
        {
            Assert.Equal(command, sent[0].GetByte("command"));
            Assert.Equal(gameId, sent[0].GetInt("gameId"));
        }
        Assert.Equal(gameId == 10, GameObject.Find("ui_MiniGame_XoSo") != null);
    }

    [Fact]
    public void TaiXiuClickAsksForItsRoomList()
    {
        // The daemon Tai Xiu entry asks with command 2, the room-list request, for game 7.
        PlaceMenu(Game(7, true));
        Click(7);
        ISFSObject request = Sent().Single();
        Assert.Equal(2, request.GetByte("command"));
        Assert.Equal(7, request.GetInt("gameId"));
    }

    [Theory]
    [InlineData(7, true, "ui_MiniGame_TaiXiu")]
    [InlineData(8, false, "ui_MiniGame_MiniPoker")]
    [InlineData(25, false, "ui_MiniGame_TamQuoc")]
    [InlineData(24, false, "ui_MiniGame_TayDuKy")]
    [InlineData(9, false, "ui_MiniGame_VongQuay")]
    public void AnOpenWindowIsBroughtBackWithoutRequest(int gameId, bool daemon, string name)
    {
        PlaceMenu(Game(gameId, daemon));
        // The game's room is joined and its window opened before the click, so the click must
        // bring it back without a room-list (2) or entry (4) request.
        SfsServer.JoinRoom(new Room(1, name, gameId.ToString()));
        Host.Advance(0.05f);
        GameObject window = UIManager.Instance.openWindow(name);
        Host.Advance(0.05f);
        // Only the wheel window has Content/bgGame. Closing it scales bgGame to zero, and the
        // later click must restore scale one. Other windows must instead become the current
        // canvas.
        Transform wheel = window.transform.Find("Content/bgGame");
        if (wheel != null)
        {
            window.GetComponent<VongQuayView>().btnClose.onClick.Invoke();
            Assert.Equal(Vector3.zero, wheel.localScale);
        }
        // curCanvas and the received list are cleared, so only the click's own effects are
        // checked.
        game.curCanvas = null;
        SfsServer.Received.Clear();
        Click(gameId);

        Assert.DoesNotContain(Sent(), p => p.GetByte("command") == 2 || p.GetByte("command") == 4);
        if (wheel != null)
        {
            Assert.Equal(Vector3.one, wheel.localScale);
        }
        else
        {
            Assert.Same(window.GetComponent<Canvas>(), game.curCanvas);
        }
    }

    [Theory]
    [InlineData("http://web/game", "http://web/game#username=player&accesstoken=token&cp=1")]
    [InlineData("http://web/game#tab=1", "http://web/game#tab=1&username=player&accesstoken=token&cp=1")]
    public void WebEntryOpensThePageWithCredentials(string url, string opened)
    {
        PlaceMenu(Game(8, false, url));
        Click(8);

        Assert.Equal(new[] { opened }, Application.openedURLs);
        Assert.Empty(Sent());
    }

    [Fact]
    public void MenuFollowsItsNotificationsWhileItLives()
    {
        PlaceMenu(Game(7, true), Game(9));
        // Tai Xiu time "25" shows as 00:25 and turns on its timer image. VongQuay's free flag
        // false hides its badge, and its two-minute time "59" shows as 00:59.
        Gate.instance.sendNotification(GameNotify.SHOW_TIME_TAIXIU, "25");
        Gate.instance.sendNotification(GameNotify.EVENT_VONGQUAY_SHOW_FREE, false);
        Gate.instance.sendNotification(GameNotify.EVENT_VONGQUAY_FREE_TIME_2MIN, "59");

        Assert.True(Item(7).imgTime.gameObject.activeSelf);
        Assert.Equal("00:25", Item(7).txtTime.text);
        Assert.False(Item(9).imgFree.gameObject.activeSelf);
        Assert.Equal("00:59", Item(9).txtTime.text);

        // A click hides the list, and the open notification shows it again.
        Click(7);
        Gate.instance.sendNotification(GameNotify.MAIN_MINIGAME_MENT_OPEN);
        Assert.True(menu.transform.Find("listMiniGame").gameObject.activeSelf);

        // Once the menu is destroyed, joining a game through GameManager sends nothing, so these
        // requests come only from a live menu.
        Object.Destroy(menu);
        Host.Advance(0.05f);
        SfsServer.Received.Clear();
        game.OnJoinGameMiniGame(Game(8));
        Assert.Empty(Sent());
    }

    [Theory]
    [InlineData("TaiXiu")]
    [InlineData("MiniPoker")]
    [InlineData("Wheel")]
    [InlineData("TamQuoc")]
    [InlineData("TayDuKy")]
    [InlineData("XoSo")]
    public void MiniGameTrafficReachesItsManager(string cmd)
    {
        // A command 7 with content shows that content as a message for every mini-game name except
        // XoSo, which shows nothing.
        SFSObject data = Command(7);
        data.PutUtfString("content", "Hết lượt");
        Server(cmd, data);

        Assert.Equal(cmd == "XoSo" ? null : "Hết lượt", MessageShown());
    }

    /// <summary>
    /// Builds the shape DragDrop works on: a named window with a Canvas, and a Content child
    /// holding DragDrop whose can is that canvas.
    /// </summary>
    static DragDrop Window(string name, bool isTaiXiu)
    {
        GameObject window = new GameObject(name);
        GameObject content = new GameObject("Content");
        content.transform.SetParent(window.transform, false);
        DragDrop drag = content.AddComponent<DragDrop>();
        drag.can = window.AddComponent<Canvas>();
        drag.isTaiXiu = isTaiXiu;
        return drag;
    }

    [Fact]
    public void DragMovesTheWindowByThePointer()
    {
        game.miniGameTaiXiu = new GameObject("taixiu").transform;
        DragDrop drag = Window("poker", false);
        // After one step, a window that is not Tai Xiu starts at the back order.
        drag.transform.localPosition = new Vector3(10, 10, 0);
        Host.Advance(0.05f);
        Assert.Equal(DragDrop.back, drag.can.sortingOrder);

        // The begin and first drag at (100,50) set the start. Moving to (150,80) adds (50,30) to
        // (10,10), which gives (60,40).
        drag.OnBeginDrag(new PointerEventData { position = new Vector2(100, 50) });
        drag.OnDrag(new PointerEventData { position = new Vector2(100, 50) });
        drag.OnDrag(new PointerEventData { position = new Vector2(150, 80) });
        Assert.Equal(new Vector3(60, 40, 0), drag.transform.localPosition);
        // While dragging, this canvas sits at z 50 and the Tai Xiu transform at z 100.
        Assert.Equal(50, drag.can.transform.position.z);
        Assert.Equal(100, game.miniGameTaiXiu.position.z);

        // After the drag ends, the first new point (300,300) only sets a new start. The move to
        // (310,300) adds 10, so x goes from 60 to 70.
        drag.OnEndDrag(new PointerEventData());
        drag.OnDrag(new PointerEventData { position = new Vector2(300, 300) });
        drag.OnDrag(new PointerEventData { position = new Vector2(310, 300) });
        Assert.Equal(70, drag.transform.localPosition.x);
    }

    [Fact]
    public void TouchedWindowTakesTheBackOrder()
    {
        game.miniGameTaiXiu = new GameObject("taixiu").transform;
        DragDrop poker = Window("poker", false), taiXiu = Window("taixiu", true);
        Host.Advance(0.05f);

        // The last window touched, Tai Xiu, takes the back order and the other gets the front
        // order. The Tai Xiu transform moves to z 50.
        poker.OnPointerDown(new PointerEventData());
        taiXiu.OnPointerDown(new PointerEventData());
        Assert.Equal(new[] { DragDrop.front, DragDrop.back }, new[] { poker.can.sortingOrder, taiXiu.can.sortingOrder });
        Assert.Equal(50, game.miniGameTaiXiu.position.z);

        // Making another canvas current sends Tai Xiu to the front order. Deselecting Tai Xiu then
        // gives the current canvas the front order and returns the Tai Xiu transform to z 100.
        Canvas slot = new GameObject("slot").AddComponent<Canvas>();
        game.SetCurCanvas(slot);
        Assert.Equal(DragDrop.front, taiXiu.can.sortingOrder);
        game.DeSelectMiniGameTaiXiu();
        Assert.Equal(DragDrop.front, slot.sortingOrder);
        Assert.Equal(100, game.miniGameTaiXiu.position.z);
    }

    [Fact]
    public void MiniPokerWindowIsDraggedAndBroughtToTheFront()
    {
        Canvas dice = UIManager.Instance.openWindow("ui_MiniGame_TaiXiu").GetComponent<Canvas>();
        MiniPokerView poker = UIManager.Instance.openWindow("ui_MiniGame_MiniPoker").GetComponent<MiniPokerView>();
        Host.Advance(0.05f);
        // The dice window is touched first, so poker's later touch must reverse their orders:
        // poker's canvas becomes current with the back order and the dice canvas goes to the
        // front.
        dice.GetComponentInChildren<DragDrop>().OnPointerDown(new PointerEventData());

        DragDrop drag = poker.Content.GetComponent<DragDrop>();
        drag.OnPointerDown(new PointerEventData());
        Assert.Same(poker.can, game.curCanvas);
        Assert.Equal(new[] { DragDrop.back, DragDrop.front }, new[] { poker.can.sortingOrder, dice.sortingOrder });
        // Dragging from (100,50) to (130,70) moves Content by (30,20) from the origin.
        drag.OnDrag(new PointerEventData { position = new Vector2(100, 50) });
        drag.OnDrag(new PointerEventData { position = new Vector2(130, 70) });
        Assert.Equal(new Vector3(30, 20, 0), poker.Content.transform.localPosition);
    }

    [Fact]
    public void MiniPokerWindowComesToTheFrontBeforeTheDiceWindowEverOpened()
    {
        SfsServer.JoinRoom(new Room(1, "MiniPoker", "8"));
        Host.Advance(0.05f);
        MiniPokerView poker = UIManager.Instance.openWindow("ui_MiniGame_MiniPoker").GetComponent<MiniPokerView>();
        Host.Advance(0.05f);
        // Even if the Tai Xiu window never opened, touching poker's content makes its canvas
        // current with the back order.
        poker.Content.GetComponent<DragDrop>().OnPointerDown(new PointerEventData());
        Assert.Same(poker.can, game.curCanvas);
        Assert.Equal(DragDrop.back, poker.can.sortingOrder);
    }

    [Fact]
    public void PressHandlerFiresOnPointerDown()
    {
        PressHandler press = new GameObject("btn").AddComponent<PressHandler>();
        int pressed = 0;
        press.OnPress.AddListener(() => pressed++);
        // OnPress fires on pointer down alone, with no release needed.
        press.OnPointerDown(new PointerEventData());
        Assert.Equal(1, pressed);
    }
}

/*
 * Runs one scripted session through the hall's mini games: it connects, fills GameManager with a
 * signed-in user and five games, loads the hall, then opens each game in turn and prints its
 * windows. Clock time passes only in Step, which after each 0.1 s tick passes the
 * ExtensionRequests queued since the last tick to Answer, and answered is the cursor they share
 * into SfsServer.Received. Answer and UpdateGame build their replies with Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the host's part. It creates what the hall scene holds, advances the engine's
/// clock, plays the game server and the web API through their stand-ins, and prints what the
/// windows show. The project's classes do the rest.
/// </summary>
public static class Program
{
    /// <summary>
    /// Number of SfsServer.Received entries already handled; it starts at the list's length, so
    /// requests queued before the run are never answered.
    /// </summary>
    static int answered;

    public static void Main()
    {
        answered = SfsServer.Received.Count;
        GameManager game = Singleton<GameManager>.Instance;
        Singleton<NetworkEngine>.Instance.client.Connect("127.0.0.1", 9933);
        // This tick runs outside Step; requests the connection queues now are answered at the
        // first Step, since the cursor was set before Connect.
        Host.Advance(0.1f);
        using (WebApiServer web = new WebApiServer(game.stt.api))
        {
            // What the login would leave: the user and the hall's mini games.
            game.userInfo = new UserInfo { username = "player", accessToken = "token", money = 1000000, xu = 500000 };
            // Click looks menu items up by roomInfo.gameId, and its First call throws if no active
            // item has the id.
            game.lstOpenGameID.AddRange(new[] { 7, 8, 9, 24, 25 });
            game.lstMiniGame.Add(new HallRoomModel { gameId = 7, name = "Tài Xỉu", isDaemonRoom = true, webview_url = "" });
            game.lstMiniGame.Add(new HallRoomModel { gameId = 8, name = "Mini Poker", webview_url = "" });
            game.lstMiniGame.Add(new HallRoomModel { gameId = 24, name = "Tây Du Ký", webview_url = "" });
            game.lstMiniGame.Add(new HallRoomModel { gameId = 25, name = "Tam Quốc", webview_url = "" });
            game.lstMiniGame.Add(new HallRoomModel { gameId = 9, name = "Vòng Quay", webview_url = "" });
            game.LoadLevel(ESceneName.Hall);
            // Layouts.MiniGameMenu returns the menu inactive, so it is activated here once the
            // hall has loaded.
            Layouts.MiniGameMenu().SetActive(true);
            Step(0.1f);

            Click(7);
            Show("ui_MiniGame_TaiXiu");
            // Answer has no TaiXiu case, so the round result is pushed directly as command 30.
            SfsServer.ExtensionResponse("TaiXiu", Data("command", (byte)30, "dices", new byte[] { 6, 5, 1 }, "moneyExchange", 2000L, "currency", "IP"));
            Step(0.1f);
            Show("ui_MiniGame_TaiXiu");

            // The IP entry's key "100" matches the first IP value UpdateGame sends for MiniPoker.
            web.Answer(ServerWeb.URL_GET_GAME_JAR, "{\"status\":\"1\",\"data\":{\"IP\":{\"100\":{\"balance\":50000}},\"XU\":{}}}");
            Click(8);
            Show("ui_MiniGame_MiniPoker");
            MiniPokerView poker = Find<MiniPokerView>();
            poker.btnGatCan.onClick.Invoke();
            Step(3.5f);
            // The round ends once the reels have stopped.
            SfsServer.ExtensionResponse("MiniPoker", Data("command", (byte)30, "player", Data("moneyExchange", 250L)));
            Step(1.5f);
            Show("ui_MiniGame_MiniPoker");
            poker.btnLichSu.onClick.Invoke();
            Step(0.1f);
            Show("ui_history_minipoker");

            // IP is ten times each bet because "0" is appended to its digits: for "100" the entry
            // is "100":{"currencies":{"IP":1000,"XU":100}}.
            web.Answer(ServerWeb.URL_GET_GAME_JAR, "{\"status\":\"1\",\"data\":{" + string.Join(",", new[] { "100", "1000", "10000", "100000" }
                .Select(bet => "\"" + bet + "\":{\"currencies\":{\"IP\":" + bet + "0,\"XU\":" + bet + "}}")) + "}}");
            foreach (int slotGame in new[] { 24, 25 })
            {
                Click(slotGame);
                // TamQuocView derives from TayDuKyView, as SlotWindow's constraint requires, so
                // this lookup finds the view in either window.
                TayDuKyView slot = GameObject.Find(slotGame == 24 ? "ui_MiniGame_TayDuKy" : "ui_MiniGame_TamQuoc").GetComponent<TayDuKyView>();
                slot.btnHuy.onClick.Invoke();
                slot.btnPlay.onClick.Invoke();
                // Show finds only active objects, so the play just after btnHuy must leave the
                // message window open.
                Show(UIManager.MESSAGE_WINDOW);
                slot.btnChonTatCa.onClick.Invoke();
                slot.btnPlay.onClick.Invoke();
                // The play's requests reach the TayDuKy20 or TamQuoc20 case in Answer during this
                // Step.
                Step(4f);
                Show(slot.uiName);
                slot.btnLichSu.onClick.Invoke();
                Step(0.1f);
                Show("ui_history_slot");
                Find<LSSlotView>().btnClose.onClick.Invoke();
            }

            Click(9);
            Find<VongQuayView>().btnQuay.onClick.Invoke();
            Step(6f);
            Show("ui_MiniGame_VongQuay");
        }
    }

    static T Find<T>() where T : Component
    {
        // FindObjectOfType returns an active component of type T or null, so callers need the
        // window open before using the result.
        return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
    }

    /// <summary>
    /// A click on the menu's entry for the game.
    /// </summary>
    static void Click(int gameId)
    {
        // The hall's menu button opens the list again.
        MVC.entrance.gate.Gate.instance.sendNotification(GameNotify.MAIN_MINIGAME_MENT_OPEN);
        // GetComponentsInChildren skips inactive objects, so the hidden template item is never
        // matched.
        MiniGameItem item = Find<MiniGameView>().GetComponentsInChildren<MiniGameItem>()
            .First(i => i.roomInfo.gameId == gameId);
        Console.WriteLine("> " + item.roomInfo.name);
        item.GetComponent<Button>().onClick.Invoke();
        Step(0.5f);
    }

    /// <summary>
    /// Advances the clock, answering what the client sent as the game server would.
    /// </summary>
    static void Step(float seconds)
    {
        // t grows by a float 0.1, giving about seconds / 0.1 ticks: Step(0.1f) runs once, since 0
        // + 0.1f is not less than 0.1f.
        for (float t = 0; t < seconds; t += 0.1f)
        {
            Host.Advance(0.1f);
            // ToList copies the new requests first, so Received is not being enumerated while
            // answers are delivered.
            foreach (ExtensionRequest request in SfsServer.Received.Skip(answered).OfType<ExtensionRequest>().ToList())
            {
                Answer(request.ExtCmd, request.Parameters);
            }
            // Setting the cursor to Count after the loop also passes over requests added while
            // these answers were delivered.
            answered = SfsServer.Received.Count;
        }
    }

    static void Answer(string cmd, ISFSObject request)
    {
        int gameId = request.GetInt("gameId");
        // The key joins the extension command with the decimal command byte, so "Zone" with
        // command 2 gives "Zone2"; unmatched keys get no reply.
        switch (cmd + request.GetByte("command"))
        {
            case "Zone2":
                SFSArray rooms = SFSArray.NewInstance();
                rooms.AddSFSObject(Data("id", 71));
                SfsServer.ExtensionResponse("Zone", Data("command", (byte)2, "gameId", gameId, "rooms", rooms));
                break;
            case "Zone3":
            case "Zone4":
                EGame game = (EGame)gameId;
                // The room id is gameId * 10 + 1, so game 24 joins room 241.
                SfsServer.JoinRoom(new Room(gameId * 10 + 1, game.ToString(), gameId.ToString()));
                SfsServer.ExtensionResponse(game.ToString(), UpdateGame(game));
                break;
            case "MiniPoker20":
                SfsServer.ExtensionResponse(cmd, Data("command", (byte)20, "cards", new byte[] { 40, 41, 2, 15, 32 }, "potWin", (byte)1));
                break;
            case "TayDuKy20":
            case "TamQuoc20":
                // Slot requests with other actions get no reply.
                if (request.GetByte("action") != (byte)SlotStatus.START_SHOW_ICON_RESULT)
                {
                    break;
                }
                SfsServer.ExtensionResponse(cmd, Data("command", (byte)20, "action", (byte)5, "gameState", (byte)1, "result", new byte[] { 1, 1, 1, 2, 3, 4, 5, 6, 7 }));
                SFSArray awards = SFSArray.NewInstance();
                awards.AddSFSObject(Data("awardType", "money", "ratio", 2, "pot", 1));
                SfsServer.ExtensionResponse(cmd, Data("command", (byte)30, "awards", awards, "player", Data("moneyExchange", 200L)));
                break;
            case "Wheel20":
                SfsServer.ExtensionResponse(cmd, Data("command", (byte)20, "result", 2));
                break;
        }
    }

    static SFSObject UpdateGame(EGame game)
    {
        // Every game gets command 25; TaiXiu replaces the object, MiniPoker and Wheel add keys to
        // it, and other games get command 25 alone.
        SFSObject data = Data("command", (byte)25);
        if (game == EGame.TaiXiu)
        {
            SFSArray pots = SFSArray.NewInstance();
            pots.AddSFSObject(Data("id", (byte)0, "value", 150000L, "count", 12));
            pots.AddSFSObject(Data("id", (byte)1, "value", 90000L, "count", 8));
            data = Data("command", (byte)25, "potsList", Data("IP", pots), "bettingValues", Data("IP", new long[] { 1000, 10000, 100000 }),
                "time", 30L, "gameState", (byte)0, "idleTime", 1024L);
        }
        else if (game == EGame.MiniPoker)
        {
            data.PutLongArray("IP", new long[] { 100, 1000, 10000 });
            data.PutLongArray("XU", new long[] { 1000, 10000, 100000 });
        }
        else if (game == EGame.Wheel)
        {
            SFSArray awards = SFSArray.NewInstance();
            foreach (string award in new[] { "1.000 IP", "5.000 IP", "10.000 XU", "Thêm lượt" })
            {
                awards.AddSFSObject(Data("description", award));
            }
            data.PutSFSArray("awards", awards);
        }
        return data;
    }

    /// <summary>
    /// Reads alternating keys and values: Data("id", 71) yields one int entry id = 71; an odd
    /// argument count throws at pairs[i + 1].
    /// </summary>
    static SFSObject Data(params object[] pairs)
    {
        SFSObject data = SFSObject.NewInstance();
        for (int i = 0; i < pairs.Length; i += 2)
        {
            string key = (string)pairs[i];
            object value = pairs[i + 1];
            // A boxed value matches only its own type, so a byte must be written (byte)30; a bare
            // 30 is stored with PutInt.
            if (value is byte) data.PutByte(key, (byte)value);
            else if (value is int) data.PutInt(key, (int)value);
            else if (value is long) data.PutLong(key, (long)value);
            else if (value is string) data.PutUtfString(key, (string)value);
            else if (value is byte[]) data.PutByteArray(key, new ByteArray((byte[])value));
            else if (value is long[]) data.PutLongArray(key, (long[])value);
            else if (value is ISFSArray) data.PutSFSArray(key, (ISFSArray)value);
            else data.PutSFSObject(key, (ISFSObject)value);
        }
        return data;
    }

    /// <summary>
    /// Prints a window's texts, button labels aside.
    /// </summary>
    static void Show(string window)
    {
        GameObject root = GameObject.Find(window);
        // Button labels are left out by testing the text's parent, except in the message window,
        // where every non-empty text prints.
        IEnumerable<string> texts = root.GetComponentsInChildren<Text>()
            .Where(t => t.text.Length > 0 && (t.transform.parent == null || t.transform.parent.GetComponent<Button>() == null || window == UIManager.MESSAGE_WINDOW))
            .Select(t => t.name + ": " + t.text);
        Console.WriteLine("[" + window + "] " + string.Join(" | ", texts));
    }
}

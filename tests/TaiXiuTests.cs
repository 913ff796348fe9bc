/*
 * Checks the TaiXiu dice mini game: its singleton manager, its window and the menu's countdown.
 * Update sends one full game state (pots, bet levels, time, state and idle time) that builds the
 * window, or rebuilds it when sent again. Later messages change the state, finish a round, update
 * money or reload the pots, and the tests read back the window's texts. The constructor clears the
 * manager's results and top lists, because the manager outlives each test.
 */
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TaiXiuTests : HostTest
{
    /// <summary>
    /// Stands in for the menu: keeps the seconds sent to it.
    /// </summary>
    class Menu : ViewMediator
    {
        /// <summary>
        /// Each notification body is the seconds left, as a string.
        /// </summary>
        public readonly List<string> times = new List<string>();
        /// <summary>
        /// removeMediator uses id 9999 to unregister it at the end of the test.
        /// </summary>
        public Menu() : base(9999, null) { }
        public override IList<uint> listReferNotification() { return new List<uint> { GameNotify.SHOW_TIME_TAIXIU }; }
        public override void handleNotification(INotification n) { times.Add((string)n.body); }
    }

    MiniGameTaiXiuManager manager = MiniGameTaiXiuManager.Instance;

    public TaiXiuTests()
    {
        manager.results.Clear();
        // Clears the top lists as well, so the top test starts only from the list it sets itself.
        manager.topWin = manager.topLose = manager.topWinXu = manager.topLoseXu = null;
    }

    /// <summary>
    /// For each currency given, builds two pots with ids 0 and 1, values value and value + 1, count
    /// 3 and myValue 1000. A null currency is skipped, so a reload can carry just one currency.
    /// </summary>
    static SFSObject Pots(string ip, string xu, long value)
    {
        SFSObject list = SFSObject.NewInstance();
        foreach (string currency in new[] { ip, xu })
        {
            if (currency == null) continue;
            SFSArray pots = SFSArray.NewInstance();
            for (byte id = 0; id < 2; id++)
            {
                SFSObject pot = SFSObject.NewInstance();
                pot.PutByte("id", id);
                pot.PutUtfString("currency", currency);
                pot.PutLong("value", value + id);
                pot.PutInt("count", 3);
                pot.PutLong("myValue", 1000);
                pots.AddSFSObject(pot);
            }
            list.PutSFSArray(currency, pots);
        }
        return list;
    }

    static MiniGameTaiXiuView Update(byte command, long value)
    {
        SFSObject data = Command(command);
        data.PutSFSObject("potsList", Pots("IP", null, value));
        SFSObject bets = SFSObject.NewInstance();
        // Three IP bet levels: the third button reads "100K" and the fourth is hidden.
        bets.PutLongArray("IP", new long[] { 1000, 10000, 100000 });
        bets.PutLongArray("XU", new long[] { 5000 });
        data.PutSFSObject("bettingValues", bets);
        data.PutLong("time", 30);
        data.PutByte("gameState", 0);
        // idleTime 77 is shown as the session number "#77".
        data.PutLong("idleTime", 77);
        Server("TaiXiu", data);
        return GameObject.Find("ui_MiniGame_TaiXiu").GetComponent<MiniGameTaiXiuView>();
    }

    [Fact]
    public void DiceWindowFollowsTheServer()
    {
        Menu menu = new Menu();
        Gate.instance.registerMediator(menu);
        MiniGameTaiXiuView view = Update(25, 5000);
        // Within one second the countdown goes from 30 to 29, and the menu receives both values.
        Host.Advance(1f);
        Gate.instance.removeMediator(9999);
        Assert.Same(view.transform, game.miniGameTaiXiu);
        Assert.Equal(new[] { "#77", "5.000", "5.001", "3", "29", "Đặt cược" },
            new[] { view.txtPhien.text, view.txtPotValue[0].text, view.txtPotValue[1].text, view.txtPotCount[0].text, view.txtTime.text, view.txtState.text });
        Assert.Equal(new[] { "30", "29" }, menu.times);
        Assert.Equal("100K", view.lstBtnMoney[2].txtMoney.text);
        Assert.False(view.lstBtnMoney[3].gameObject.activeSelf);
        // The second bet button sets the stake to 10,000.
        view.lstBtnMoney[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal("10.000", view.txtTienCuoc.text);

        SFSObject state = Command(20);
        state.PutByte("gameState", 1);
        state.PutLong("time", 5);
        Server("TaiXiu", state);
        Assert.Equal("Chờ kết quả 5", view.txtState.text + " " + view.txtTime.text);

        SFSObject finish = Command(30);
        finish.PutByteArray("dices", new ByteArray(new byte[] { 6, 5, 1 }));
        finish.PutLong("moneyExchange", -1000);
        finish.PutUtfString("currency", "XU");
        Server("TaiXiu", finish);
        // Dice 6 + 5 + 1 = 12 give "Tài 12"; the money change is written with dot thousands
        // separators and the currency.
        Assert.Equal("Tài 12 -1.000 XU", view.txtKetQua.text + " " + view.txtMoneyExchange.text);
        string[] row = Assert.Single(manager.results);
        // Slot 0 is the round number, 2 the dice, 3 the result and 4 the money; slot 1 is not
        // compared.
        Assert.Equal(new[] { "1", "6-5-1", "Tài 12", "-1.000 XU" }, new[] { row[0], row[2], row[3], row[4] });

        SFSObject money = Command(6);
        money.PutUtfString("userName", "player");
        money.PutLong("value", 7000);
        money.PutUtfString("field", "money");
        money.PutUtfString("currency", "XU");
        Server("TaiXiu", money);
        // A money update for this player in XU goes to txtMyMoneyXu.
        Assert.Equal("7.000", view.txtMyMoneyXu.text);

        view.btnLichSu.onClick.Invoke();
        Host.Advance(0.1f);
        LSTaiXiuView history = GameObject.Find("ui_history_taixiu").GetComponent<LSTaiXiuView>();
        Assert.Equal("6-5-1", history.content.transform.GetChild(0).GetComponent<BXHItem>().lstText[2].text);

        view.btnClose.onClick.Invoke();
        // Closing only shrinks Content to zero scale; joining game 7 as a daemon room shows the
        // same window again.
        Assert.Equal(Vector3.zero, view.Content.transform.localScale);
        game.OnJoinGameMiniGame(new HallRoomModel { gameId = 7, isDaemonRoom = true });
        Assert.Equal(Vector3.one, view.Content.transform.localScale);
    }

    [Theory]
    [InlineData(25)]
    [InlineData(36)]
    public void UpdateRebuildsTheWindow(byte command)
    {
        MiniGameTaiXiuView first = Update(25, 5000);
        MiniGameTaiXiuView second = Update(command, 8000);
        // Unity's overloaded == reports the first window as destroyed: both command 25 and command
        // 36 rebuild the window.
        Assert.True(first == null);
        Assert.Equal("8.000", second.txtPotValue[0].text);
        SFSObject state = Command(20);
        state.PutByte("gameState", 1);
        state.PutLong("time", 9);
        Server("TaiXiu", state);
        Assert.Equal("9", second.txtTime.text);
    }

    [Theory]
    [InlineData("IP", null)]
    [InlineData(null, "XU")]
    public void ReloadTakesTheCurrenciesSent(string ip, string xu)
    {
        MiniGameTaiXiuView view = Update(25, 5000);
        SFSObject reload = Command(20);
        reload.PutByte("action", 9);
        reload.PutSFSObject("potsList", Pots(ip, xu, 9000));
        Server("TaiXiu", reload);
        // Reload replaces only the currencies it carries. IP pots fill slots 0 and 1 and XU pots
        // fill slots 2 and 3, so a missing IP list keeps 5.001 and a missing XU list leaves the
        // text empty.
        Assert.Equal(ip == null ? "5.001" : "9.001", view.txtPotValue[1].text);
        Assert.Equal(xu == null ? string.Empty : "9.001", view.txtPotValue[3].text);
    }

    [Theory]
    [InlineData("{\"status\":\"0\"}", "1. old 5.000")]
    [InlineData(null, "")]
    [InlineData("{\"status\":\"1\",\"data\":{\"IP\":{},\"XU\":{}}}", "")]
    [InlineData("{\"status\":\"1\",\"data\":{\"IP\":{\"top_win_users\":[{\"username\":\"a\",\"money\":100}],\"top_lost_users\":[]},\"XU\":{}}}", "1. a 100")]
    public void TopShowsWhatTheAnswerLeaves(string answer, string shown)
    {
        MiniGameTaiXiuView view = Update(25, 5000);
        // Preset list: status 0 leaves it shown as "1. old 5.000", no answer or empty data clears
        // it, and a win list replaces it.
        manager.topWin = new ArrayList { new Hashtable { { "username", "old" }, { "money", 5000L } } };
        if (answer != null)
        {
            Web.Answer(ServerWeb.URL_GET_TAIXIU_DAILYTOP, answer);
        }
        else
        {
            Web.Answer("other", "{}");
        }
        view.btnXepHang.onClick.Invoke();
        Host.Advance(0.1f);
        Assert.Equal(shown, view.txtTopWin.text);
        Assert.Equal(string.Empty, view.txtTopLoseXu.text);
        // The request always carries a date parameter, whatever the answer.
        Assert.Contains(Web.Requests, r => r.Path == ServerWeb.URL_GET_TAIXIU_DAILYTOP && r.Body.Contains("date="));
    }

    [Fact]
    public void HistoryPagesTwentyNewestFirst()
    {
        for (int i = 1; i <= 45; i++)
        {
            // 45 rows make three pages of 20, 20 and 5, newest first.
            manager.results.Add(new[] { i + string.Empty, "t", "1-2-3", "Xỉu 6", "+0 IP" });
        }
        // Opened directly through UIManager, with no game window.
        UIManager.Instance.openWindow("ui_history_taixiu");
        Host.Advance(0.1f);
        LSTaiXiuView view = GameObject.Find("ui_history_taixiu").GetComponent<LSTaiXiuView>();
        Assert.Equal(3, view.btns.Count);
        Assert.Equal(20, view.content.transform.childCount);
        Assert.Equal("45", view.content.transform.GetChild(0).GetComponent<BXHItem>().lstText[0].text);
        view.btns[2].onClick.Invoke();
        Host.Advance(0.1f);
        Assert.Equal(5, view.content.transform.childCount);
        Assert.Equal("1", view.content.transform.GetChild(4).GetComponent<BXHItem>().lstText[0].text);
        Assert.True(view.btns[0].interactable && !view.btns[2].interactable);
    }
}

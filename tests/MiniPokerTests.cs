/*
 * Plays MiniPoker through the simulated server and web stubs. The tests cover opening the room and
 * window, betting and spinning, the result and history rows, switching currency, jar pushes,
 * balance updates, auto spin, closing and the top list. Open, Deal and Finish play the server side
 * of a round in order: update game, dealt cards with potWin, then the result once the reels stop.
 * Spins keeps only MiniPoker extension requests, so each round's start request can be counted.
 */
using System.Linq;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MiniPokerTests : HostTest
{
    /// <summary>
    /// Jar balances keyed by currency, then bet: IP 100 holds 5000, IP 1000 holds 50000, and XU
    /// 1000 holds 7000.
    /// </summary>
    const string Jars = "{\"status\":\"1\",\"data\":{\"IP\":{\"100\":{\"balance\":5000},\"1000\":{\"balance\":50000}},\"XU\":{\"1000\":{\"balance\":7000}}}}";

    /// <summary>
    /// Joins the room, then the server's update game opens the window with the bets of both
    /// currencies; its start asks the web API for the jars.
    /// </summary>
    MiniPokerView Open()
    {
        // History rows live on the manager, so they are cleared to leave each test only its own
        // rows.
        MiniPokerManager.Instance.results.Clear();
        SfsServer.JoinRoom(new Room(1, "MiniPoker", "8"));
        Host.Advance(0.05f);
        // The jar answer must be registered before the update game opens the window.
        Web.Answer(ServerWeb.URL_GET_GAME_JAR, Jars);
        SFSObject update = Command(25);
        // IP bets 100 and 1000, XU bets 1000 and 10000; at open the first IP bet, 100, is
        // selected.
        update.PutLongArray("IP", new long[] { 100, 1000 });
        update.PutLongArray("XU", new long[] { 1000, 10000 });
        Server("MiniPoker", update);
        return GameObject.Find("ui_MiniGame_MiniPoker").GetComponent<MiniPokerView>();
    }

    static void Deal(byte potWin, params byte[] cards)
    {
        // Cards go as a ByteArray with potWin beside them. On receipt the view starts turning its
        // reels.
        SFSObject deal = Command(20);
        deal.PutByteArray("cards", new ByteArray(cards));
        deal.PutByte("potWin", potWin);
        Server("MiniPoker", deal);
    }

    /// <summary>
    /// The reels run out, the result comes, and both of its texts are up.
    /// </summary>
    static void Finish(long moneyExchange)
    {
        // 3.4 seconds lets the reels stop before the result arrives, and the second after it lets
        // both result texts appear.
        Host.Advance(3.4f);
        SFSObject player = SFSObject.NewInstance();
        player.PutLong("moneyExchange", moneyExchange);
        SFSObject finish = Command(30);
        finish.PutSFSObject("player", player);
        Server("MiniPoker", finish);
        Host.Advance(1f);
    }

    static ExtensionRequest[] Spins()
    {
        return SfsServer.Received.OfType<ExtensionRequest>().Where(r => r.ExtCmd == "MiniPoker").ToArray();
    }

    [Fact]
    public void SpinFromUpdateGameToHistoryRow()
    {
        MiniPokerView view = Open();
        // Bet 100 shows its jar 5000 as 5.000. Choosing bet 1000 shows 50.000. The balance reads
        // 1.000.000 at open.
        Assert.Equal("5.000", view.txtQuy.text);
        Assert.Equal("1.000.000", view.txtMyMoney.text);
        view.lstBtnTienCuoc[1].GetComponent<Button>().onClick.Invoke();
        Assert.Equal("50.000", view.txtQuy.text);

        // Pulling the lever sends one MiniPoker request with money 1000, currency IP and the room
        // of group 8.
        view.btnGatCan.onClick.Invoke();
        ISFSObject start = Spins().Single().Parameters;
        Assert.Equal(1000, start.GetLong("money"));
        Assert.Equal("IP", start.GetUtfString("currency"));
        Assert.Equal("8", Spins().Single().Room.GroupId);

        // Cards 0, 4, 9, 13 and 51 fill the first five card slots. After Finish the last reel
        // rests at y 0, and moneyExchange 2000 shows as +2.000IP.
        Deal(2, 0, 4, 9, 13, 51);
        Assert.True(view.dangQuay);
        Assert.Equal(new[] { 0, 4, 9, 13, 51 }, view.lst_cards.Take(5).Select(c => c.cardId));
        Finish(2000);
        Assert.False(view.dangQuay);
        Assert.Equal(0f, view.cac_cot_bai[4].transform.localPosition.y);
        Assert.Equal("Hai đôi", view.txtKetQua.text);
        Assert.Equal("+2.000IP", view.txtMoney.text);

        view.btnLichSu.onClick.Invoke();
        Host.Advance(0.05f);
        LSMiniPokerView history = GameObject.Find("ui_history_minipoker").GetComponent<LSMiniPokerView>();
        string[] row = history.content.GetComponentInChildren<BXHItem>(true).lstText.Select(t => t.text).ToArray();
        // The row's second text is left out of the comparison. The others are the index, the bet
        // with its currency, the hand text and the winnings.
        Assert.Equal(new[] { "1", "1.000 IP", "Hai đôi", "+2.000IP" }, row.Where((t, i) => i != 1));
    }

    [Fact]
    public void CurrencySwitchShowsXuBetsJarAndBalance()
    {
        MiniPokerView view = Open();
        // Switching swaps the buttons to the XU bets 1000 and 10000, the jar to XU 1000's 7000 and
        // the balance to 500.000, and shows the currency image.
        view.btnChuyenLoaiTien.onClick.Invoke();
        Host.Advance(0.05f);
        Assert.Equal(new long[] { 1000, 10000 }, view.objAllBtnTienCuoc.GetComponentsInChildren<ButtonTienCuoc>().Select(b => b.money));
        Assert.Equal("7.000", view.txtQuy.text);
        Assert.Equal("500.000", view.txtMyMoney.text);
        Assert.True(view.imgLoaiTien.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CurrencySwitchIsRefusedWhileSpinningOrOnAuto(bool auto)
    {
        MiniPokerView view = Open();
        if (auto)
        {
            view.btnAuto.onClick.Invoke();
        }
        else
        {
            Deal(0, 1, 2, 3, 4, 5);
        }
        // With auto on or a round dealt, the switch is refused with a message, and the first bet
        // stays 100 with the IP balance.
        view.btnChuyenLoaiTien.onClick.Invoke();
        Assert.Equal("Không thể thay đổi khi đang quay hoặc để chế độ tự quay!", MessageShown());
        Assert.Equal(100, view.lstBtnTienCuoc[0].money);
        Assert.Equal("1.000.000", view.txtMyMoney.text);
    }

    [Fact]
    public void BetIsRefusedWhileTheReelsTurn()
    {
        MiniPokerView view = Open();
        view.lstBtnTienCuoc[1].GetComponent<Button>().onClick.Invoke();
        Deal(0, 1, 2, 3, 4, 5);
        // A bet change while the reels turn is refused, and the chosen index stays 1.
        view.lstBtnTienCuoc[0].GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Không thể thay đổi khi đang quay!", MessageShown());
        Assert.Equal(1, view.currentTienCuoc);
    }

    /// <summary>
    /// A push changes its currency's table only for a bet the table already has. IP 100 becomes
    /// 6000 and, being the shown bet, shows 6.000. IP 500 and XU 100 are not added. XU 1000 is
    /// updated, but the text keeps the shown IP jar, 5.000.
    /// </summary>
    [Theory]
    [InlineData("IP", 100, true, "6.000")]
    [InlineData("IP", 500, false, "5.000")]
    [InlineData("XU", 1000, true, "5.000")]
    [InlineData("XU", 100, false, "5.000")]
    public void JarPushUpdatesOnlyAKnownBet(string currency, long betting, bool known, string shown)
    {
        MiniPokerView view = Open();
        SFSObject extra = SFSObject.NewInstance();
        extra.PutLong("betting", betting);
        SFSObject push = Command(37);
        push.PutUtfString("currency", currency);
        push.PutLong("money", 6000);
        push.PutSFSObject("extraParams", extra);
        Server("MiniPoker", push);
        System.Collections.Hashtable table = currency == "IP" ? view.jars : view.jarsXu;
        Assert.Equal(known, table.ContainsKey(betting.ToString()));
        Assert.Equal(known ? (object)6000L : null, table[betting.ToString()]);
        Assert.Equal(shown, view.txtQuy.text);
    }

    /// <summary>
    /// Only a money update for this player in the shown currency, IP, moves the text: 2500 shows as
    /// 2.500. An XU value or another user leaves 1.000.000.
    /// </summary>
    [Theory]
    [InlineData("player", "IP", "2.500")]
    [InlineData("player", "XU", "1.000.000")]
    [InlineData("other", "IP", "1.000.000")]
    public void BalanceShowsOnlyThePlayersShownCurrency(string user, string currency, string shown)
    {
        MiniPokerView view = Open();
        SFSObject money = Command(6);
        money.PutUtfString("userName", user);
        money.PutLong("value", 2500);
        money.PutUtfString("field", "money");
        money.PutUtfString("currency", currency);
        Server("MiniPoker", money);
        Assert.Equal(shown, view.txtMyMoney.text);
    }

    [Fact]
    public void HistoryKeepsTheNewest215Rows()
    {
        MiniPokerView view = Open();
        // Fills the history to 215 rows before one more round.
        for (int i = 1; i <= 215; i++)
        {
            MiniPokerManager.Instance.results.Add(new[] { i.ToString(), "", "", "", "" });
        }
        view.btnGatCan.onClick.Invoke();
        Deal(0, 1, 2, 3, 4, 5);
        Finish(-100);
        // The new row is appended and the oldest dropped, so the count stays 215 and row 2 is now
        // first. The new row is numbered 216, with bet 100 IP, empty hand text and -100IP.
        Assert.Equal(215, MiniPokerManager.Instance.results.Count);
        Assert.Equal("2", MiniPokerManager.Instance.results[0][0]);
        Assert.Equal(new[] { "216", "100 IP", "", "-100IP" }, MiniPokerManager.Instance.results[214].Where((t, i) => i != 1));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AutoSpinAsksAgainTwoSecondsAfterTheResultUnlessSwitchedOff(bool switchedOff)
    {
        MiniPokerView view = Open();
        view.btnAuto.onClick.Invoke();
        view.btnGatCan.onClick.Invoke();
        // Cards 40 and 41 with potWin 1 give this hand text after Finish.
        Deal(1, 40, 41, 2, 3, 5);
        Finish(200);
        Assert.Equal("Đôi J+", view.txtKetQua.text);
        if (switchedOff)
        {
            view.btnAuto.onClick.Invoke();
        }
        // With auto on, no second request exists 1.8 seconds after Finish. One exists at 2.0
        // seconds, unless auto was switched off.
        Host.Advance(1.8f);
        Assert.Single(Spins());
        Host.Advance(0.2f);
        Assert.Equal(switchedOff ? 1 : 2, Spins().Length);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CloseLeavesTheRoomUnlessARoundRuns(bool spinning)
    {
        MiniPokerView view = Open();
        if (spinning)
        {
            Deal(0, 1, 2, 3, 4, 5);
        }
        // With no round running, closing removes the window, clears the manager's room and sends
        // one leave for group 8. During a round the window stays, the room is kept, and only the
        // table is scaled to zero.
        view.btnClose.onClick.Invoke();
        Assert.Equal(spinning, GameObject.Find("ui_MiniGame_MiniPoker") != null);
        Assert.Equal(spinning, MiniPokerManager.Instance.room != null);
        Assert.Equal(spinning ? 0 : 1, SfsServer.Received.OfType<LeaveRoomRequest>().Count(r => r.Room.GroupId == "8"));
        if (spinning)
        {
            Assert.Equal(Vector3.zero, view.objBanChoi.transform.localScale);
        }
    }

    [Theory]
    [InlineData("1", null)]
    [InlineData("0", "Chưa cập nhật bảng xếp hạng")]
    public void TopShowsTheWebApiListOrAMessage(string status, string message)
    {
        MiniPokerView view = Open();
        // With status "1", the top window opens, and its first row shows the date part of
        // created_time, the user, the bet with currency, the amount with currency, and the type
        // with percent 0.05 as 5%. Status "0" shows a message and no window.
        Web.Answer(ServerWeb.URL_GET_SLOT_TOP, "{\"status\":\"" + status + "\",\"data\":[{\"created_time\":\"01/02/2026 10:00:00\",\"username\":\"an\","
            + "\"extra_params\":{\"betting\":1000},\"amount\":500000,\"currency\":\"IP\",\"percent\":0.05,\"type\":\"Nổ hũ\"}]}");
        view.btnXepHang.onClick.Invoke();
        Host.Advance(0.05f);
        Assert.Equal(message, MessageShown());
        GameObject top = GameObject.Find("ui_top_minipoker");
        Assert.Equal(status == "1", top != null);
        if (top != null)
        {
            BXHItem row = top.GetComponent<BXHMiniPokerView>().grid.GetComponentInChildren<BXHItem>(true);
            Assert.Equal(new[] { "01/02/2026", "an", "1000 IP", "500000 IP", "Nổ hũ 5%" }, row.lstText.Select(t => t.text));
        }
    }
}

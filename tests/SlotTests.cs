/*
 * Checks the two slot mini games, TayDuKy and TamQuoc, which share one TayDuKyView. Open answers
 * the jar web request, joins the game's room and sends Command(25) through Server, which creates
 * the window. Tests then press buttons, read the player's requests back from SfsServer.Received
 * through Sent, and answer with server messages that Obj and Arr build. Spin and Finish send a
 * fixed spin answer and a fixed round end. Host.Advance runs the reel and result timers between
 * steps, so steps must happen in the order the game expects.
 */
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlotTests : HostTest
{
    /// <summary>
    /// Jar amounts keyed by bet level and then by currency; right after opening, the window shows
    /// the 100 IP amount, 500.
    /// </summary>
    const string Jar = "{\"status\":\"1\",\"data\":{\"100\":{\"currencies\":{\"IP\":500,\"XU\":0}},\"1000\":{\"currencies\":{\"IP\":600,\"XU\":700}},"
        + "\"10000\":{\"currencies\":{\"IP\":800,\"XU\":900}},\"100000\":{\"currencies\":{\"IP\":0,\"XU\":1000}}}}";

    static List<string[]> Results(string cmd)
    {
        // Each game keeps its own results list on its manager's Instance.
        return cmd == "TayDuKy" ? TayDuKyManager.Instance.results : TamQuocManager.Instance.results;
    }

    /// <summary>
    /// Joins the slot's room and lets the server's update game open its window.
    /// </summary>
    TayDuKyView Open(string cmd = "TayDuKy", string group = "24")
    {
        // The results list lives on a shared Instance and would otherwise carry history rows over
        // from an earlier test.
        Results(cmd).Clear();
        // Registered before joining, so any jar request that opening makes gets this answer.
        Web.Answer(ServerWeb.URL_GET_GAME_JAR, Jar);
        SfsServer.JoinRoom(new Room(1, cmd, group));
        // Each advance lets the join and the window creation run before the next message arrives.
        Host.Advance(0.05f);
        Server(cmd, Command(25));
        Host.Advance(0.05f);
        // Both games use TayDuKyView; only the window name changes with cmd.
        return GameObject.Find("ui_MiniGame_" + cmd).GetComponent<TayDuKyView>();
    }

    static SFSObject Play(byte action)
    {
        SFSObject data = Command(20);
        // Spin sends action 5 and the awards list uses action 9; Sent filters requests on this
        // same "action" key.
        data.PutByte("action", action);
        return data;
    }

    static void Spin(string cmd)
    {
        SFSObject data = Play(5);
        data.PutByte("gameState", 1);
        // The spin test expects spr_items[6] on the first item, so the first result byte 7 is read
        // one-based.
        data.PutByteArray("result", new ByteArray(new byte[] { 7, 1, 3 }));
        Server(cmd, data);
    }

    static SFSObject Obj(params object[] pairs)
    {
        SFSObject obj = SFSObject.NewInstance();
        // Keys and values alternate. Strings, arrays and objects keep their SFS types; anything
        // else becomes a long through Convert.ToInt64, so a byte such as (byte)20 goes out as a
        // long. An odd count throws when pairs[i + 1] is read.
        for (int i = 0; i < pairs.Length; i += 2)
        {
            object v = pairs[i + 1];
            if (v is string) obj.PutUtfString((string)pairs[i], (string)v);
            else if (v is ISFSArray) obj.PutSFSArray((string)pairs[i], (ISFSArray)v);
            else if (v is ISFSObject) obj.PutSFSObject((string)pairs[i], (ISFSObject)v);
            else obj.PutLong((string)pairs[i], System.Convert.ToInt64(v));
        }
        return obj;
    }

    static SFSArray Arr(params ISFSObject[] items)
    {
        SFSArray array = SFSArray.NewInstance();
        foreach (ISFSObject item in items) array.AddSFSObject(item);
        return array;
    }

    static void Finish(string cmd)
    {
        SFSObject data = Command(30);
        // A money award at ratio 2 and a jar award at ratio 10; these show up later as "10%" and
        // in the history text "x2 mức cược + 10% Hũ".
        data.PutSFSArray("awards", Arr(Obj("awardType", "money", "ratio", 2, "pot", 3), Obj("awardType", "jar", "ratio", 10, "pot", 5)));
        data.PutSFSObject("player", Obj("moneyExchange", 20000));
        Server(cmd, data);
    }

    static List<ISFSObject> Sent(string cmd, byte action)
    {
        // Single() on this list lets a test check that exactly one request of that action was
        // sent.
        return SfsServer.Received.OfType<ExtensionRequest>().Where(r => r.ExtCmd == cmd && r.Parameters.GetByte("action") == action).Select(r => r.Parameters).ToList();
    }

    static BXHItem[] Rows(string window, string grid)
    {
        // The true flag includes inactive rows in the result.
        return GameObject.Find(window).transform.Find("Content/" + grid).GetComponentsInChildren<BXHItem>(true);
    }

    [Theory]
    [InlineData("TayDuKy", "24")]
    [InlineData("TamQuoc", "25")]
    public void SpinFromUpdateGameToHistoryRow(string cmd, string group)
    {
        TayDuKyView view = Open(cmd, group);
        Assert.Equal("500", view.txtQuy.text);
        // Opening has already asked once for the awards list; the answer below fills it.
        Assert.Single(Sent(cmd, 9));
        Server(cmd, Obj("command", (byte)20, "action", (byte)9, "itemsInfo", Arr(
            Obj("id", 1, "awards", Arr(Obj("number", 3, "ratio", 10, "awardType", "money"), Obj("number", 2, "ratio", 2, "awardType", "money"))),
            Obj("id", 7, "awards", Arr(Obj("number", 3, "ratio", 5, "awardType", "jar"))))));
        // Awards are flattened in item order: item 1's two money ratios, then item 7's jar award
        // shown as a percent.
        Assert.Equal(new[] { "x10 lần", "x2 lần", "5% Hũ" }, view.lst_phanthuong.Take(3).Select(t => t.text));
        Assert.Equal(2, view.lst_ketqua[1].transform.childCount);

        view.btnPlay.onClick.Invoke();
        ISFSObject spin = Sent(cmd, 5).Single();
        // By default the spin bets 100 on all 20 lines.
        Assert.Equal(100, spin.GetLong("money"));
        Assert.Equal(20, spin.GetByteArray("lines").Length);
        Spin(cmd);
        Assert.True(view.dangQuay);
        Assert.Same(view.spr_items[6], view.lst_items[0].sprite);
        // The third column is still offset while it spins; after 3.5 seconds it settles at 0.
        Assert.NotEqual(0f, view.cac_cot_items[2].transform.localPosition.y);
        Host.Advance(3.5f);
        Assert.Equal(0f, view.cac_cot_items[2].transform.localPosition.y);

        Finish(cmd);
        Assert.True(view.winLines[4].transform.Find("Line").gameObject.activeSelf);
        Assert.Equal("10%", view.lblJarRatio.text);
        Assert.Equal("+20.000", view.lblMoneyExchange.text);
        // Five seconds after the round ends, the window resets: no spin running, play enabled, win
        // lines hidden.
        Host.Advance(5f);
        Assert.False(view.dangQuay);
        Assert.True(view.btnPlay.interactable);
        Assert.False(view.winLines[4].transform.Find("Line").gameObject.activeSelf);

        view.btnLichSu.onClick.Invoke();
        string[] row = Rows("ui_history_slot", "content").Select(r => r.lstText).Single().Select(t => t.text).ToArray();
        // The row's text at index 1 is left out of the comparison.
        Assert.Equal(new[] { "1", "100 IP", "+20.000", "x2 mức cược + 10% Hũ" }, row.Where((t, i) => i != 1));
    }

    [Fact]
    public void NoPaylineRefusesTheSpin()
    {
        TayDuKyView view = Open();
        // btnHuy clears the paylines, so the spin is refused on the client with a message and
        // nothing reaches the server.
        view.btnHuy.onClick.Invoke();
        view.btnPlay.onClick.Invoke();
        Assert.Equal("Bạn phải chọn cửa đặt trước khi quay.", MessageShown());
        Assert.Empty(Sent("TayDuKy", 5));
    }

    [Fact]
    public void NothingChangesWhileASpinRuns()
    {
        TayDuKyView view = Open();
        view.btnPlay.onClick.Invoke();
        Spin("TayDuKy");
        // While a spin runs, a second play, a bet change and the even-line button are all refused;
        // the bet index stays 0 and all 20 lines stay picked.
        view.btnPlay.onClick.Invoke();
        Assert.Equal("Chưa kết thúc ván!", MessageShown());
        view.lstBtnTienCuoc[1].GetComponent<Button>().onClick.Invoke();
        view.btnChonChan.onClick.Invoke();
        Assert.Equal("Không thể thay đổi khi đang quay!", MessageShown());
        Assert.Equal(0, view.currentTienCuoc);
        Assert.Equal(20, view.GetSlostBet().Count);
        Assert.Single(Sent("TayDuKy", 5));
    }

    [Theory]
    [InlineData("TayDuKy", "24")]
    [InlineData("TamQuoc", "25")]
    public void ASecondTapWaitsForTheAnswerAndAWarningFreesIt(string cmd, string group)
    {
        TayDuKyView view = Open(cmd, group);
        view.btnPlay.onClick.Invoke();
        view.btnPlay.onClick.Invoke();
        Assert.Equal("Chưa kết thúc ván!", MessageShown());
        Assert.Single(Sent(cmd, 5));
        // A warning from the server ends the wait for an answer, so the next tap sends a second
        // spin.
        SFSObject warning = Command(7);
        warning.PutUtfString("content", "Không đủ tiền");
        Server(cmd, warning);
        view.btnPlay.onClick.Invoke();
        Assert.Equal(2, Sent(cmd, 5).Count);
    }

    [Fact]
    public void ClosingTamQuocLeavesOnlyItsOwnRoom()
    {
        Open();
        // Closing TamQuoc sends only one leave request, for group 25, and TayDuKy keeps its room.
        Open("TamQuoc", "25").btnClose.onClick.Invoke();
        Assert.NotNull(TayDuKyManager.Instance.room);
        Assert.Equal("25", SfsServer.Received.OfType<LeaveRoomRequest>().Single().Room.GroupId);
    }

    [Theory]
    [InlineData(true, 2)]
    [InlineData(false, 1)]
    public void EvenAndOddLines(bool even, int first)
    {
        TayDuKyView view = Open();
        (even ? view.btnChonChan : view.btnChonLe).onClick.Invoke();
        view.btnPlay.onClick.Invoke();
        byte[] lines = Sent("TayDuKy", 5).Single().GetByteArray("lines").Bytes;
        Assert.Equal(Enumerable.Range(0, 10).Select(i => (byte)(first + 2 * i)), lines);
    }

    [Theory]
    [InlineData(false, 1999, false)]
    [InlineData(false, 2000, true)]
    [InlineData(true, 19999, false)]
    [InlineData(true, 20000, true)]
    public void AutoChecksMoneyAndAsksAgain(bool xu, long balance, bool auto)
    {
        TayDuKyView view = Open();
        if (xu)
        {
            view.btnChuyenLoaiTien.onClick.Invoke();
            game.userInfo.xu = balance;
        }
        else
        {
            game.userInfo.money = balance;
        }
        view.btnAuto.onClick.Invoke();
        Assert.Equal(auto, view.isAuto);
        Assert.Equal(auto ? 1 : 0, Sent("TayDuKy", 5).Count);
        if (!auto)
        {
            Assert.Equal("Bạn không đủ tiền cược!", MessageShown());
            return;
        }
        Assert.Equal("HỦY", view.btnAuto.GetComponentInChildren<Text>().text);
        Assert.Equal(xu ? "XU" : "IP", Sent("TayDuKy", 5)[0].GetUtfString("currency"));
        Spin("TayDuKy");
        Host.Advance(3.5f);
        Finish("TayDuKy");
        Host.Advance(5f);
        // Once the round closes, auto play sends the next spin by itself, and the play button
        // stays disabled.
        Assert.Equal(2, Sent("TayDuKy", 5).Count);
        Assert.False(view.btnPlay.interactable);
    }

    [Theory]
    [InlineData("IP", 100, "777")]
    [InlineData("IP", 500, "500")]
    [InlineData("XU", 100, "500")]
    public void JarPushUpdatesKnownBetsOnly(string currency, long betting, string shown)
    {
        TayDuKyView view = Open();
        // Only a bet level already in that currency's jar map is updated: 100 IP shows 777, while
        // 500 IP and 100 XU leave 500 shown and add no entry.
        Server("TayDuKy", Obj("command", (byte)37, "currency", currency, "money", 777, "extraParams", Obj("betting", betting)));
        Assert.Equal(shown, view.txtQuy.text);
        Assert.False(view.jars.ContainsKey("500") || view.jarsXu.ContainsKey("100"));
    }

    [Theory]
    [InlineData("1")]
    [InlineData("0")]
    public void TopOpensOnlyOnStatusOne(string status)
    {
        TayDuKyView view = Open();
        Web.Answer(ServerWeb.URL_GET_SLOT_TOP, "{\"status\":\"" + status + "\",\"data\":[{\"created_time\":\"14/12/2026 10:00:00\",\"username\":\"a\","
            + "\"extra_params\":{\"betting\":100},\"amount\":500,\"currency\":\"IP\",\"percent\":0.05,\"type\":\"jar\"}]}");
        view.btnXepHang.onClick.Invoke();
        // TayDuKy's ranking request carries game_id 24.
        Assert.Contains("game_id=24", Web.Requests.Last().Body);
        if (status != "1")
        {
            Assert.Equal("Chưa cập nhật bảng xếp hạng", MessageShown());
            Assert.Null(GameObject.Find("ui_top_slot"));
            return;
        }
        // A row shows the date part only, the username, the bet and the amount each with its
        // currency, and the type with percent 0.05 shown as 5%.
        Assert.Equal(new[] { "14/12/2026", "a", "100 IP", "500 IP", "jar 5%" }, Rows("ui_top_slot", "grid").Single().lstText.Select(t => t.text));
    }

    [Fact]
    public void HistoryPagesNewestFirst()
    {
        TayDuKyView view = Open();
        // 45 results make three pages of 20, 20 and 5; the first page lists the newest, 45 down to
        // 26.
        for (int i = 1; i <= 45; i++)
        {
            Results("TayDuKy").Add(new[] { i.ToString(), "", "", "", "" });
        }
        view.btnLichSu.onClick.Invoke();
        LSSlotView history = GameObject.Find("ui_history_slot").GetComponent<LSSlotView>();
        Assert.Equal(3, history.btns.Count);
        Assert.Equal(new[] { "45", "26" }, new[] { 0, 19 }.Select(i => Rows("ui_history_slot", "content")[i].lstText[0].text));

        history.btns[2].onClick.Invoke();
        Host.Advance(0.05f);
        // The last page holds the five oldest results; its button is disabled and the first page's
        // button is enabled.
        Assert.Equal(new[] { "5", "4", "3", "2", "1" }, Rows("ui_history_slot", "content").Select(r => r.lstText[0].text));
        Assert.False(history.btns[2].interactable);
        Assert.True(history.btns[0].interactable);
    }
}

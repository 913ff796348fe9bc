/*
 * Checks the VongQuay wheel mini game through the "Wheel" extension command. The constructor joins
 * room 1 in group "9" before each test, and server messages then fill the awards, turn the wheel,
 * show announcements and report free spins. Award images are fetched through Web answers keyed by
 * their path under game.stt.api. Menu listens for the two free-spin notifications.
 */
using System.Collections.Generic;
using System.Linq;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

public class VongQuayTests : HostTest
{
    /// <summary>
    /// The menu's side: keeps the wheel's free-spin notifications.
    /// </summary>
    class Menu : ViewMediator
    {
        public readonly List<object> heard = new List<object>();
        /// <summary>
        /// removeMediator uses id 998 to unregister it.
        /// </summary>
        public Menu() : base(998, new object()) { }
        public override IList<uint> listReferNotification() { return new List<uint> { GameNotify.EVENT_VONGQUAY_SHOW_FREE, GameNotify.EVENT_VONGQUAY_FREE_TIME_2MIN }; }
        public override void handleNotification(INotification notification) { heard.Add(notification.body); }
    }

    public VongQuayTests()
    {
        SfsServer.JoinRoom(new Room(1, "Wheel", "9"));
        Host.Advance(0.05f);
    }

    private VongQuayView View
    {
        // Looked up on every use, because server messages create the window.
        get { return GameObject.Find("ui_MiniGame_VongQuay").GetComponent<VongQuayView>(); }
    }

    private static SFSObject Awards(params string[] images)
    {
        SFSObject data = Command(25);
        SFSArray awards = SFSArray.NewInstance();
        for (int i = 0; i < images.Length; i++)
        {
            SFSObject award = SFSObject.NewInstance();
            // Award i is described as "i*1000 IP"; the window swaps "IP" for currentNameIP, so
            // award 2 reads "2000 " plus that name.
            award.PutUtfString("description", i * 1000 + " IP");
            award.PutUtfString("image", images[i]);
            awards.AddSFSObject(award);
        }
        data.PutSFSArray("awards", awards);
        return data;
    }

    private PhanThuongItem[] Rows()
    {
        return View.objVongQuay.GetComponentsInChildren<PhanThuongItem>();
    }

    [Fact]
    public void UpdateSpinAndResultShowTheAwardWon()
    {
        Web.Answer("img/a.png", "{}");
        // Web answers by path, so the full URL made from api and the path gets the answer.
        string url = game.stt.api + "img/a.png";
        Server("Wheel", Awards(url, url, url, url));
        Host.Advance(0.1f);
        Assert.Equal(4, Rows().Length);
        Assert.All(Rows(), row => Assert.NotNull(row.image.texture));
        Assert.Equal("2000 " + game.stt.currentNameIP, Rows()[2].txtTenPT.text);

        // After switching currency, the spin request carries "XU".
        View.btnChuyenLoaiTien.onClick.Invoke();
        View.btnQuay.onClick.Invoke();
        ExtensionRequest sent = SfsServer.Received.OfType<ExtensionRequest>().Last();
        Assert.Equal("Wheel", sent.ExtCmd);
        Assert.Equal(1, sent.Room.Id);
        Assert.Equal((byte)20, sent.Parameters.GetByte("command"));
        Assert.Equal("XU", sent.Parameters.GetUtfString("currency"));

        SFSObject finish = Command(20);
        finish.PutInt("result", 2);
        Server("Wheel", finish);
        // The result text stays empty until the five-second spin ends.
        Assert.Equal(string.Empty, View.txtKetQua.text);
        Host.Advance(5.1f);
        Assert.Equal("2000 " + game.stt.currentNameIP, View.txtKetQua.text);
        // With four awards, result 2 leaves the wheel at 180 degrees and result 1 at 270 degrees.
        Assert.Equal(180f, View.objVongQuay.transform.localEulerAngles.z, 1);

        finish.PutInt("result", 1);
        Server("Wheel", finish);
        Host.Advance(5.1f);
        Assert.Equal(270f, View.objVongQuay.transform.localEulerAngles.z, 1);
    }

    [Theory]
    [InlineData((byte)10, true)]
    [InlineData((byte)11, false)]
    public void ActionGoesBeforeAwards(byte action, bool announced)
    {
        SFSObject data = Awards("");
        // With an action set, the awards list is not built. Action 10 shows each content line for
        // two seconds, with "IP" and "XU" swapped for the shown names; action 11 shows none of
        // them.
        data.PutByte("action", action);
        data.PutUtfStringArray("contents", new[] { "a won 5 IP", "b won 7 XU" });
        Server("Wheel", data);
        Host.Advance(0.1f);
        Assert.Empty(Rows());
        Assert.Equal(announced ? "a won 5 " + game.stt.currentNameIP : "", View.txtThongBao.text ?? "");
        Host.Advance(2f);
        Assert.Equal(announced ? "b won 7 " + game.stt.currentNameXu : "", View.txtThongBao.text ?? "");
        Host.Advance(2f);
        Assert.Equal("", View.txtThongBao.text ?? "");
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(0, false)]
    public void GiftCountWithoutResultShowsFreeSpins(int count, bool free)
    {
        Server("Wheel", Awards(""));
        Menu menu = new Menu();
        Gate.instance.registerMediator(menu);
        SFSObject data = Command(20);
        data.PutByte("action", 11);
        data.PutInt("count", count);
        data.PutInt("time", 7);
        // count 3 sends a true free flag and count 0 a false one; time 7 shows as "00:07", and
        // "07" is sent to the menu.
        Server("Wheel", data);
        Gate.instance.removeMediator(998);
        Assert.Equal(count.ToString(), View.txtFree.text);
        Assert.Equal("00:07", View.txtTimeFree.text);
        Assert.Equal(new object[] { free, "07" }, menu.heard);
        // A message with no result leaves the wheel unturned.
        Assert.Equal(0f, View.objVongQuay.transform.localEulerAngles.z);
    }

    [Fact]
    public void AwardWithNoImageFetchesNothing()
    {
        Web.Answer("img/a.png", "{}");
        // An empty image path sends no request; only the second award's image is fetched.
        Server("Wheel", Awards("", game.stt.api + "img/a.png"));
        Host.Advance(0.1f);
        Assert.Null(Rows()[0].image.texture);
        Assert.NotNull(Rows()[1].image.texture);
        Assert.Equal(new[] { "img/a.png" }, Web.Requests.Select(r => r.Path));
    }

    [Theory]
    [InlineData("player", "IP", "5.000")]
    [InlineData("other", "IP", "1.000.000")]
    [InlineData("player", "XU", "1.000.000")]
    public void MoneyShowsOnlyThisUsersShownCurrency(string user, string currency, string shown)
    {
        Server("Wheel", Awards(""));
        Host.Advance(0.05f);
        // Body order: user name, amount, an unused null, currency. Only this player's update in
        // the shown IP currency changes the text; the others leave 1.000.000.
        Gate.instance.sendNotification(MsgConstant.MSG_UPDATE_PLAYER, new object[] { user, 5000L, null, currency });
        Assert.Equal(shown, View.txtMyMoney.text);
    }
}

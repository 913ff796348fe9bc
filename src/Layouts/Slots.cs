/*
 * Builds the two slot windows from one generic layout, and the top-list and history popups that
 * slot and poker games share. TayDuKyWindow and TamQuocWindow differ only in window name, CMD
 * string and view type, and each hands SlotWindow its own view's ShowHistory for the history
 * button. A slot window is laid out under Content, with the play area objBanChoi holding paylines,
 * reels, bet buttons, effects and texts, and the awards table beside it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    /// <summary>
    /// Paylines of a slot window; the code does not give their number.
    /// </summary>
    const int SlotLines = 20;

    /// <summary>
    /// Awards-table rows: one per award, 7 item types with up to 3 awards each.
    /// </summary>
    const int SlotAwardRows = 21;

    static GameObject TayDuKyWindow()
    {
        return SlotWindow<TayDuKyView>("ui_MiniGame_TayDuKy", "TayDuKy", view => view.ShowHistory());
    }

    static GameObject TamQuocWindow()
    {
        // The lambda is typed for the concrete view, so view.ShowHistory() binds at compile time
        // to that type's own method; a call made inside SlotWindow on a T would bind to
        // TayDuKyView's.
        return SlotWindow<TamQuocView>("ui_MiniGame_TamQuoc", "TamQuoc", view => view.ShowHistory());
    }

    /// <summary>
    /// A slot window: the paylines named by their number, their win lines, 3 reel columns, the item
    /// template (kept under an inactive holder, so its copies start active) and 13 item sprites, 3
    /// bet buttons, the effects, texts and awards rows, and the buttons. showHistory is the view's
    /// own history, which Tam Quoc hides rather than overrides.
    /// </summary>
    static GameObject SlotWindow<T>(string name, string cmd, Action<T> showHistory) where T : TayDuKyView
    {
        GameObject root = Window(name);
        T view = root.AddComponent<T>();
        // Program's Answer matches this command as "TayDuKy20" or "TamQuoc20".
        view.CMD = cmd;
        view.can = root.AddComponent<Canvas>();
        view.Content = Node("Content", root);
        view.Content.AddComponent<DragDrop>().can = view.can;
        view.objBanChoi = Node("objBanChoi", view.Content);
        view.aniDenNhapNhay = Node<Animation>("aniDenNhapNhay", view.objBanChoi);

        GameObject lines = Node("lines", view.objBanChoi);
        GameObject winLines = Node("winLines", view.objBanChoi);
        view.lstCuaDat = new List<CuaDatInfor>();
        view.winLines = new GameObject[SlotLines];
        // Index i pairs payline i + 1 in lstCuaDat with win line i + 1 in winLines; both are named
        // by that number, so i = 0 builds two nodes named "1".
        for (int i = 0; i < SlotLines; i++)
        {
            CuaDatInfor line = Node<CuaDatInfor>((i + 1).ToString(), lines);
            line.btnSlost = line.gameObject.AddComponent<Button>();
            line.imgBg = Node<Image>("imgBg", line.gameObject);
            line.imgActive = Node<Image>("imgActive", line.gameObject);
            view.lstCuaDat.Add(line);

            view.winLines[i] = Node((i + 1).ToString(), winLines);
            // Each win line starts with its Image and Line children hidden.
            Node("Image", view.winLines[i]).SetActive(false);
            Node("Line", view.winLines[i]).SetActive(false);
        }

        view.cac_cot_items = new GameObject[3];
        for (int i = 0; i < view.cac_cot_items.Length; i++)
        {
            view.cac_cot_items[i] = Node("cot" + i, view.objBanChoi);
        }
        GameObject templates = Node("templates", root);
        templates.SetActive(false);
        view.itemPrefab = Node("item", templates);
        Node<Image>("Image", view.itemPrefab);
        view.spr_items = new Sprite[13];
        for (int i = 0; i < view.spr_items.Length; i++)
        {
            view.spr_items[i] = new Sprite();
        }

        view.lstBtnTienCuoc = new ButtonTienCuoc[3];
        for (int i = 0; i < view.lstBtnTienCuoc.Length; i++)
        {
            // Each bet button is a Button node with ButtonTienCuoc added, its selection mark
            // hidden at first.
            ButtonTienCuoc bet = Node<Button>("btnTienCuoc" + i, view.objBanChoi).gameObject.AddComponent<ButtonTienCuoc>();
            bet.imgChon = Node<Image>("imgChon", bet.gameObject);
            bet.imgChon.gameObject.SetActive(false);
            bet.txtMoney = Node<Text>("txtMoney", bet.gameObject);
            view.lstBtnTienCuoc[i] = bet;
        }

        // Both effect nodes start hidden.
        view.effectNode = Node("effectNode", view.objBanChoi);
        view.effectNode.SetActive(false);
        view.effectNoHuNode = Node("effectNoHuNode", view.objBanChoi);
        view.effectNoHuNode.SetActive(false);
        view.lblJarRatio = Node<Text>("lblJarRatio", view.objBanChoi);
        view.lblMoneyExchange = Node<Text>("lblMoneyExchange", view.objBanChoi);
        view.txtQuy = Node<Text>("txtQuy", view.objBanChoi);
        view.txtNumCuaDat = Node<Text>("txtNumCuaDat", view.objBanChoi);

        view.btnPlay = ButtonNode("btnPlay", view.objBanChoi, "QUAY");
        view.btnChonLe = ButtonNode("btnChonLe", view.objBanChoi, "LẺ");
        view.btnChonChan = ButtonNode("btnChonChan", view.objBanChoi, "CHẴN");
        view.btnChonTatCa = ButtonNode("btnChonTatCa", view.objBanChoi, "TẤT CẢ");
        view.btnHuy = ButtonNode("btnHuy", view.objBanChoi, "BỎ CHỌN");
        view.btnAuto = ButtonNode("btnAuto", view.objBanChoi, "TỰ QUAY");
        view.btnChuyenLoaiTien = Node<Button>("btnChuyenLoaiTien", view.objBanChoi);
        view.imgLoaiTien = Node<Image>("imgLoaiTien", view.btnChuyenLoaiTien.gameObject);
        view.imgLoaiTien.gameObject.SetActive(false);
        view.txtLoaiTien = Node<Text>("txtLoaiTien", view.btnChuyenLoaiTien.gameObject);
        // The currency label is read once, when the window is built, from GameManager's
        // stt.currentNameIP.
        view.txtLoaiTien.text = Singleton<GameManager>.Instance.stt.currentNameIP;
        view.btnLichSu = ButtonNode("btnLichSu", view.objBanChoi, "LỊCH SỬ");
        // The click calls the delegate passed in, so the history shown is the concrete view's
        // ShowHistory.
        view.btnLichSu.onClick.AddListener(() => showHistory(view));
        view.btnXepHang = ButtonNode("btnXepHang", view.objBanChoi, "XẾP HẠNG");
        // view is typed T here, so GetTop is looked up among TayDuKyView's members.
        view.btnXepHang.onClick.AddListener(() => view.GetTop());
        // The close button sits on Content, outside the play area.
        view.btnClose = ButtonNode("btnClose", view.Content, "X");

        GameObject awards = Node("PhanThuong", view.Content);
        view.lst_ketqua = new List<GameObject>();
        view.lst_phanthuong = new List<Text>();
        // Row i holds a ketqua node and a phanthuong text, so lst_ketqua[i] and lst_phanthuong[i]
        // always describe the same award.
        for (int i = 0; i < SlotAwardRows; i++)
        {
            GameObject row = Node("row" + i, awards);
            view.lst_ketqua.Add(Node("ketqua", row));
            view.lst_phanthuong.Add(Node<Text>("phanthuong", row));
        }
        return root;
    }

    /// <summary>
    /// A top list (ui_top_slot, ui_top_minipoker): its grid and the row template with 5 texts.
    /// </summary>
    static GameObject TopPopup<T>(string name) where T : BXHSlotView
    {
        GameObject root = Window(name);
        T view = root.AddComponent<T>();
        view.Content = Node("Content", root);
        view.grid = Node("grid", view.Content);
        // The 5-text row template sits on Content beside grid, not inside it.
        view.itemPref = Row(view.Content, 5).gameObject;
        view.btnClose = ButtonNode("btnClose", view.Content, "X");
        return root;
    }

    /// <summary>
    /// A history list (ui_history_slot, ui_history_minipoker): its rows, its page buttons and
    /// their templates.
    /// </summary>
    static GameObject HistoryPopup<T>(string name) where T : LSSlotView
    {
        GameObject root = Window(name);
        T view = root.AddComponent<T>();
        view.Content = Node("Content", root);
        view.content = Node("content", view.Content);
        view.page = Node("page", view.Content);
        // Same 5-text row template as the top list, placed beside content and page.
        view.itemPrefab = Row(view.Content, 5).gameObject;
        // The page-button template's click hands the pressed button to view.Show.
        view.btnPage = PageButton(view.page, btn => view.Show(btn)).gameObject;
        view.btnClose = ButtonNode("btnClose", view.Content, "X");
        return root;
    }
}

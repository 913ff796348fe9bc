/*
 * Builds the Mini Poker window in code and fills every reference the MiniPokerView reads. All
 * parts hang under Content, which DragDrop moves using the window's own Canvas; the table node
 * objBanChoi holds the card columns, the inactive card and bet-button templates, the lever, texts,
 * currency icons and labelled buttons, while the background and the hidden help panel sit beside
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    /// <summary>
    /// The poker table: 5 columns, the card and bet-button templates, the lever, the texts, the
    /// buttons and the help. The code gives no count of currency icons; there are two, beside the
    /// jar and the balance.
    /// </summary>
    static GameObject MiniPokerWindow()
    {
        GameObject root = Window("ui_MiniGame_MiniPoker");
        MiniPokerView view = root.AddComponent<MiniPokerView>();
        view.can = root.AddComponent<Canvas>();
        view.Content = Node("Content", root);
        view.Content.AddComponent<DragDrop>().can = view.can;
        view.objBg = Node<Image>("objBg", view.Content).gameObject;
        GameObject table = view.objBanChoi = Node("objBanChoi", view.Content);

        // Five columns, matching the five card bytes the MiniPoker20 reply in Program sends.
        view.cac_cot_bai = new GameObject[5];
        for (int i = 0; i < view.cac_cot_bai.Length; i++)
        {
            view.cac_cot_bai[i] = Node<PokerColumn>("Cot" + i, table).gameObject;
            // Columns sit 120 apart, centred on the table: x = -240 + 120 * i gives -240 for Cot0,
            // 0 for Cot2 and 240 for Cot4.
            view.cac_cot_bai[i].transform.localPosition = new Vector3(-240 + 120 * i, 0, 0);
        }
        view.cardObj = Node<Image>("card", table).gameObject;
        // The card template is kept inactive on the table.
        view.cardObj.SetActive(false);

        view.objAllBtnTienCuoc = Node("objAllBtnTienCuoc", table);
        view.objBtnTienCuoc = Node<ButtonTienCuoc>("btnTienCuoc", table);
        view.objBtnTienCuoc.gameObject.AddComponent<Button>();
        view.objBtnTienCuoc.imgChon = Node<Image>("imgChon", view.objBtnTienCuoc.gameObject);
        view.objBtnTienCuoc.txtMoney = Node<Text>("txtMoney", view.objBtnTienCuoc.gameObject);
        view.objBtnTienCuoc.gameObject.SetActive(false);

        view.objThanCanGat = Node<Image>("objThanCanGat", table).gameObject;
        view.objThanCanGat.transform.localPosition = new Vector3(0, 40, 0);
        // btnGatCan and objCanGat are the same object, the handle, placed 20 above the lever body
        // at y 40.
        view.btnGatCan = Node<Button>("objCanGat", table);
        view.objCanGat = view.btnGatCan.gameObject;
        view.objCanGat.transform.localPosition = new Vector3(0, 60, 0);

        view.txtKetQua = Node<Text>("txtKetQua", table);
        view.txtMoney = Node<Text>("txtMoney", table);
        foreach (Text text in new Text[] { view.txtKetQua, view.txtMoney })
        {
            text.fontSize = 32;
            text.gameObject.SetActive(false);
        }
        view.txtQuy = Node<Text>("txtQuy", table);
        view.txtMyMoney = Node<Text>("txtMyMoney", table);
        // lstImgCurrency gets imgQuy then imgMyMoney, each with a hidden child Image.
        foreach (string name in new string[] { "imgQuy", "imgMyMoney" })
        {
            Image img = Node<Image>(name, table);
            Node<Image>("Image", img.gameObject).gameObject.SetActive(false);
            view.lstImgCurrency.Add(img);
        }

        view.btnChuyenLoaiTien = ButtonNode("btnChuyenLoaiTien", table, "Đổi tiền");
        Node<Image>("Image", view.btnChuyenLoaiTien.gameObject);
        // The currency icon starts hidden while its name text stays shown.
        view.imgLoaiTien = Node<Image>("imgLoaiTien", table);
        view.imgLoaiTien.gameObject.SetActive(false);
        view.txtLoaiTien = Node<Text>("txtLoaiTien", table);

        view.btnAuto = ButtonNode("btnAuto", table, "Tự quay");
        view.objAuto = Node<Image>("objAuto", table).gameObject;
        view.objAuto.SetActive(false);
        view.btnXepHang = ButtonNode("btnXepHang", table, "Xếp hạng");
        view.btnHuongDan = ButtonNode("btnHuongDan", table, "Hướng dẫn");
        view.btnLichSu = ButtonNode("btnLichSu", table, "Lịch sử");
        view.aniDenNhapNhay = Node<Animation>("aniDenNhapNhay", table);
        view.aniDenNhapNhay.gameObject.AddComponent<Image>();
        view.btnClose = ButtonNode("btnClose", table, "X");

        // The help panel is built with its own close button and then hidden.
        view.objHelp = Node<Image>("objHelp", view.Content).gameObject;
        view.btnCloseHelp = ButtonNode("btnCloseHelp", view.objHelp, "X");
        view.objHelp.SetActive(false);
        return root;
    }
}

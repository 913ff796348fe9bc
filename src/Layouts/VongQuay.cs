using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    /// <summary>
    /// The wheel (its award rows are its children), the inactive award-row template beside it, the
    /// result, free-spin, announcement and balance texts, and the spin, currency and close buttons.
    /// </summary>
    static GameObject VongQuayWindow()
    {
        GameObject root = Window("ui_MiniGame_VongQuay");
        VongQuayView view = root.AddComponent<VongQuayView>();
        view.Content = Node("Content", root);
        view.bgGame = Node("bgGame", view.Content);
        view.objVongQuay = Node("objVongQuay", view.bgGame);

        view.objPhanThuong = Node<PhanThuongItem>("PhanThuongItem", view.bgGame);
        view.objPhanThuong.gameObject.SetActive(false);
        view.objPhanThuong.image = Node<RawImage>("image", view.objPhanThuong.gameObject);
        view.objPhanThuong.txtTenPT = Node<Text>("txtTenPT", view.objPhanThuong.gameObject);

        view.txtKetQua = Node<Text>("txtKetQua", view.bgGame);
        view.txtFree = Node<Text>("txtFree", view.bgGame);
        view.txtTimeFree = Node<Text>("txtTimeFree", view.bgGame);
        view.txtThongBao = Node<Text>("txtThongBao", view.bgGame);
        view.txtMyMoney = Node<Text>("txtMyMoney", view.bgGame);
        view.txtLoaiTien = Node<Text>("txtLoaiTien", view.bgGame);
        view.btnQuay = ButtonNode("btnQuay", view.bgGame, "Quay");
        view.btnChuyenLoaiTien = ButtonNode("btnChuyenLoaiTien", view.bgGame, "IP");
        view.btnClose = ButtonNode("btnClose", view.bgGame, "X");
        return root;
    }

}

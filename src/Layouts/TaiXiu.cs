/*
 * Builds the objects of the dice game window and of its history popup, and wires each
 * MiniGameTaiXiuView and LSTaiXiuView field to a child node. Window leaves both roots inactive, so
 * the views' Awake and Start run only when UIManager shows the window. Start then reads the texts
 * and buttons set here, so every field it uses must be assigned before Build returns.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    /// <summary>
    /// The dice window: the pots of both currencies, countdown, dice, balances, the daily top, and
    /// six chips (the code gives no count). Content carries the drag of the dice window.
    /// </summary>
    static GameObject TaiXiuWindow()
    {
        GameObject root = Window("ui_MiniGame_TaiXiu");
        MiniGameTaiXiuView view = root.AddComponent<MiniGameTaiXiuView>();
        // DragDrop gets the view's own Canvas, so the drag and ReOpen's SetCurCanvas work on the
        // same canvas.
        view.can = root.AddComponent<Canvas>();
        view.Content = Node("Content", root);
        GameObject content = view.Content;
        DragDrop drag = content.AddComponent<DragDrop>();
        drag.can = view.can;
        drag.isTaiXiu = true;
        view.btnClose = ButtonNode("btnClose", content, "X");
        view.txtPhien = Node<Text>("txtPhien", content);
        view.txtTime = Node<Text>("txtTime", content);
        view.txtState = Node<Text>("txtState", content);
        // HandFinishGame writes one text per entry of model.dices, so it relies on a round having
        // at most three dice.
        view.txtDices = new Text[3];
        for (int i = 0; i < view.txtDices.Length; i++)
        {
            view.txtDices[i] = Node<Text>("txtDice" + i, content);
        }
        view.txtKetQua = Node<Text>("txtKetQua", content);
        view.txtMoneyExchange = Node<Text>("txtMoneyExchange", content);
        view.txtTienCuoc = Node<Text>("txtTienCuoc", content);
        view.txtMyMoney = Node<Text>("txtMyMoney", content);
        view.txtMyMoneyXu = Node<Text>("txtMyMoneyXu", content);
        // The order must match HandBet's index, which is pot.id plus 2 for XU. For example, XU pot
        // 1 lands at index 3, the XiuXu texts.
        string[] pots = { "Tai", "Xiu", "TaiXu", "XiuXu" };
        view.txtPotValue = new Text[pots.Length];
        view.txtPotCount = new Text[pots.Length];
        view.txtMyPotValue = new Text[pots.Length];
        for (int i = 0; i < pots.Length; i++)
        {
            view.txtPotValue[i] = Node<Text>("txtValue" + pots[i], content);
            view.txtPotCount[i] = Node<Text>("txtCount" + pots[i], content);
            view.txtMyPotValue[i] = Node<Text>("txtMyValue" + pots[i], content);
        }
        view.txtTopWin = Node<Text>("txtTopWin", content);
        view.txtTopLose = Node<Text>("txtTopLose", content);
        view.txtTopWinXu = Node<Text>("txtTopWinXu", content);
        view.txtTopLoseXu = Node<Text>("txtTopLoseXu", content);
        GameObject chips = Node("chips", content);
        // SetValueButtonMoney hides every chip past the IP list. With four IP values, chips 4 and
        // 5 stay inactive, and any value beyond the sixth is never shown.
        view.lstBtnMoney = new BtnMoneyScripts[6];
        for (int i = 0; i < view.lstBtnMoney.Length; i++)
        {
            Button chip = ButtonNode("btnMoney" + i, chips, string.Empty);
            view.lstBtnMoney[i] = chip.gameObject.AddComponent<BtnMoneyScripts>();
            // The label is the child Text made by ButtonNode. Passing true finds it even though
            // the window is still inactive.
            view.lstBtnMoney[i].txtMoney = chip.GetComponentInChildren<Text>(true);
        }
        view.btnXepHang = ButtonNode("btnXepHang", content, "Xếp hạng");
        view.btnLichSu = ButtonNode("btnLichSu", content, "Lịch sử");
        return root;
    }

    /// <summary>
    /// The history popup: rows of five texts (index, time, dice, result, money) and a page button
    /// per 20 rows. The templates sit outside content, which is cleared on each page.
    /// </summary>
    static GameObject TaiXiuHistory()
    {
        GameObject root = Window("ui_history_taixiu");
        LSTaiXiuView view = root.AddComponent<LSTaiXiuView>();
        view.Content = Node("Content", root);
        view.btnClose = ButtonNode("btnClose", view.Content, "X");
        view.content = Node("content", view.Content);
        view.page = Node("page", view.Content);
        // Five texts, one for each of the five strings that HandFinishGame stores per history
        // entry.
        view.itemPrefab = Row(root, 5).gameObject;
        view.btnPage = PageButton(root, btn => view.Show(btn)).gameObject;
        return root;
    }

}

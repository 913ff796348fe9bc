using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    static GameObject TaiXiuWindow()
    {
        return Window("ui_MiniGame_TaiXiu");
    }

    static GameObject TaiXiuHistory()
    {
        return Window("ui_history_taixiu");
    }

}

using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    static GameObject TayDuKyWindow()
    {
        return Window("ui_MiniGame_TayDuKy");
    }

    static GameObject TamQuocWindow()
    {
        return Window("ui_MiniGame_TamQuoc");
    }

    static GameObject SlotTop()
    {
        return Window("ui_top_slot");
    }

    static GameObject SlotHistory()
    {
        return Window("ui_history_slot");
    }

}

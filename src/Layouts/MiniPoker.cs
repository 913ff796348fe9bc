using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    static GameObject MiniPokerWindow()
    {
        return Window("ui_MiniGame_MiniPoker");
    }

    static GameObject MiniPokerHistory()
    {
        return Window("ui_history_minipoker");
    }

    static GameObject MiniPokerTop()
    {
        return Window("ui_top_minipoker");
    }

}

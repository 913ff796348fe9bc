using UnityEngine;
using UnityEngine.UI;

public partial class Layouts
{
    static GameObject VongQuayWindow()
    {
        return Window("ui_MiniGame_VongQuay");
    }

}

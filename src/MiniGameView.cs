using UnityEngine;

public class MiniGameView : MonoBehaviour
{
    public void ShowTimeTaiXiu(string time) { }
    public void ShowMiniGame() { }
    public void HideMiniGame() { }
    public void ShowFreeVongQuay(bool hasFree) { }
    public void ShowTimeFreeVongQuay(string time) { }
}

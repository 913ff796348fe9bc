/// <summary>
/// Mini Poker's top popup: the slot top's rows over MiniPokerManager's last top list.
/// </summary>
public class BXHMiniPokerView : BXHSlotView
{
    public override string uiName
    {
        get { return "ui_top_minipoker"; }
    }

    void Start()
    {
        base.Start();
        init(GamePlayBase<MiniPokerManager>.Instance.BXH);
    }
}

/// <summary>
/// Mini Poker's history popup: the slot history's pages over MiniPokerManager.results.
/// </summary>
public class LSMiniPokerView : LSSlotView
{
    public override string uiName
    {
        get { return "ui_history_minipoker"; }
    }

    void Start()
    {
        base.Start();
        init(GamePlayBase<MiniPokerManager>.Instance.results);
    }
}

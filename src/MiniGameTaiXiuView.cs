using UnityEngine;

public class MiniGameTaiXiuView : PopupBase
{
    public override string uiName { get { return "ui_MiniGame_TaiXiu"; } }
    public long timeId;
    public void OpentMiniGameTaiXiu() { }
    public void HandOnclikButtonMoney(long money) { }
    public void HandBet(PotsTaiXiuModel[] pots) { }
    public void SetValueButtonMoney(BettingValue values) { }
    public void HandChangeState(GameStateModel model) { }
    public void HandFinishGame(FinishTaiXiuModel model) { }
    public void HandPlayerBet(PlayerBetTaiXiuModel model) { }
    public void ShowTimeStart(long time, byte gameState) { }
    public void ShowTop() { }
    public void updateMoney(long money, string currency, string username) { }
    public void ReOpen() { }
}

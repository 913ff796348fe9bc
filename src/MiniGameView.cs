using System.Collections.Generic;
using UnityEngine;
using MVC.entrance.gate;

/// <summary>
/// The hall's mini-game menu: an item per GameManager.lstMiniGame entry. Its mediator, the one that
/// creates a game's room on 280 and 290, is registered only while the menu lives.
/// </summary>
public class MiniGameView : MonoBehaviour
{
    public GameObject objListGame;
    public MiniGameItem itemMiniGame;

    private List<MiniGameItem> lstItem = new List<MiniGameItem>();

    void Awake()
    {
        Gate.instance.registerMediator(new MainMiniGameMediator(this));
    }

    /// <summary>
    /// Each item is a copy of the inactive template; SetData shows only the games of lstOpenGameID.
    /// </summary>
    void Start()
    {
        foreach (HallRoomModel model in Singleton<GameManager>.Instance.lstMiniGame)
        {
            MiniGameItem item = Instantiate(itemMiniGame);
            item.transform.SetParent(objListGame.transform, false);
            item.view = this;
            item.SetData(model);
            lstItem.Add(item);
        }
    }

    void OnDestroy()
    {
        Gate.instance.removeMediator(GameNotify.MAIN_MINIGAME_MENT);
    }

    private MiniGameItem GetItem(EGame game)
    {
        return lstItem.Find(x => x.roomInfo.gameId == (int)game);
    }

    public void ShowTimeTaiXiu(string time)
    {
        MiniGameItem item = GetItem(EGame.TaiXiu);
        if (item != null)
        {
            item.ShowTime(time);
        }
    }

    public void ShowMiniGame()
    {
        objListGame.SetActive(true);
    }

    public void HideMiniGame()
    {
        objListGame.SetActive(false);
    }

    public void ShowFreeVongQuay(bool hasFree)
    {
        MiniGameItem item = GetItem(EGame.Wheel);
        if (item != null)
        {
            item.ShowFree(hasFree);
        }
    }

    public void ShowTimeFreeVongQuay(string time)
    {
        MiniGameItem item = GetItem(EGame.Wheel);
        if (item != null)
        {
            item.ShowTime(time);
        }
    }
}

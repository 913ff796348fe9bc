/*
 * One tile in the mini-game menu. SetData fills the tile from a HallRoomModel. The icon comes from
 * a local resource, a cached texture or a downloaded logo, and the tile is activated only for
 * games listed as open in GameManager. Clicking the tile hides the menu. It then opens the room's
 * web URL with the user's session values added, or asks GameManager to join the mini game in-app.
 * ShowTime and ShowFree drive the countdown and free-spin badges.
 */
using UnityEngine;
using UnityEngine.UI;
using MVC.entrance.gate;

public class MiniGameItem : MonoBehaviour {

	public RawImage image;
	public Text txtGameName;
	public HallRoomModel roomInfo;
	public MiniGameView view;
	public Text txtFree;
	public Text txtTime;
	public Image imgFree;
	public Image imgTime;
	public bool isXoSo;
	void Start ()
	{
		gameObject.GetComponent<Button> ().onClick.AddListener (() => 
		{
			OnJoinGame();
		});	
		txtGameName.gameObject.SetActive(false);
	}

	/// <summary>
	/// A null model leaves the tile unchanged.
	/// </summary>
	public void SetData(HallRoomModel model)
	{
		if (model != null)
		{
			roomInfo = model;
			txtGameName.text = model.name;
			Texture2D img = null;
			// load texture theo id dc.
			string path = "IconGame/" + model.gameId;
			// A bundled texture named after the game id takes priority over any server-provided
			// image.
			img = Resources.Load(path) as Texture2D;
			if (img != null) 
			{
				if (image == null) 
				{
					image = GetComponent<RawImage> ();
				}
				if (image != null)
				{
					image.texture = img;
					roomInfo.image = img;
				}
			}
			else 
			{
				if (model.image == null)
				{
					// No cached image: the logo is downloaded and stored on roomInfo, so later
					// SetData calls with the same model reuse it.
					ServerWeb.GetImageFromUrl (model.logo, null, (Texture texture) =>
					{
						// kiem tra da bi huy
						if (this != null)
						{
							if (image == null) 
							{
								image = GetComponent<RawImage> ();
							}
							if (image != null)
							{
								image.texture = texture;
								roomInfo.image = (Texture2D)texture;
							}
						}
					});
				} 
				else 
				{				
					if (image == null) 
					{
						image = GetComponent<RawImage> ();
					}
					if (image != null)
					{
						image.texture = model.image;
					}
				}  
			}
			// Games not in lstOpenGameID return here without activating the tile, though the icon
			// is already set.
			if(!Singleton<GameManager>.Instance.lstOpenGameID.Contains(model.gameId))
			{
				return;
			}
			gameObject.SetActive(true);
			if (model.gameId == (int)EGame.Wheel){
				imgFree.gameObject.SetActive(true);
			}

		}
	}
	public void ShowTime(string time)
	{
		if (!imgTime.IsActive())
		{
			imgTime.gameObject.SetActive(true);
		}
		// The incoming string fills only the part after a fixed "00:" prefix.
		txtTime.text = "00:" + time;
	}
	public void ShowFree(bool hasFree)
	{
		imgFree.gameObject.SetActive(hasFree);
	}

	private void OnJoinGame()
	{
		if (view != null)
		{
			view.HideMiniGame();
		}
		// A non-empty webview_url switches the click from an in-app join to opening a browser.
		if (roomInfo.webview_url.Length > 0)
		{
			string textURL = roomInfo.webview_url;
			// At the first '#', the session values are appended with '&', so "game#lobby" becomes
			// "game#lobby&username=…". A URL without '#' gets them after a new '#' instead.
			for (int i = 0; i < textURL.Length; i++) {
				char c = textURL [i];
				if (c.ToString ().Equals ("#")) {
					textURL = textURL + "&username=" + Singleton<GameManager>.Instance.userInfo.username + "&accesstoken=" + 
						Singleton<GameManager>.Instance.userInfo.accessToken + "&cp=" + Singleton<GameManager>.Instance.stt.cp;
				    Utility.ShowErrorLog("full: "+roomInfo.webview_url);
					OpenWeb (textURL);
					return;

				}
			}
			textURL = textURL + "#username=" + Singleton<GameManager>.Instance.userInfo.username + "&accesstoken=" + 
				Singleton<GameManager>.Instance.userInfo.accessToken + "&cp=" + Singleton<GameManager>.Instance.stt.cp;
			Utility.ShowErrorLog(roomInfo.webview_url);
			OpenWeb (textURL);
		}
		else
		{
			Singleton<GameManager>.Instance.OnJoinGameMiniGame(roomInfo);
		}
	}
	private void OpenWeb(string _url)
	{
		Application.OpenURL(_url);
	}
}

/*
 * Drives the MiniPoker slot window. It builds a grid of 100 cards in five columns, lets the player
 * switch between IP and XU and pick a bet button, and sends the start request through Gate. It
 * then animates the spin and the result. Public methods such as ShowJar, ShowBetting, updateMoney,
 * InitNewCard and ShowFinishGame take server data, and Awake registers a MiniPokerMediator with id
 * 34 for this view. A round is shown by InitNewCard, which starts the lever and reels through
 * GatCan and sets dangQuay, and later by ShowFinishGame. ShowFinishGame runs the ShowText
 * coroutine, which logs a history row into MiniPokerManager.results, clears dangQuay and, in auto
 * mode, starts the next round. The currency string, the bet index currentTienCuoc and the
 * per-currency jar and bet tables are the state these methods share.
 */
using Sfs2X.Util;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class MiniPokerView : PopupBase
{
    /// <summary>
    /// Given the main camera in Start and made the current canvas in ReOpen.
    /// </summary>
    public Canvas can;

    /// <summary>
    /// Reel columns: initDefault parents card j to column j % numColumns, and GatCan spins each
    /// column through its PokerColumn component.
    /// </summary>
    public GameObject[] cac_cot_bai;
    
    /// <summary>
    /// All reel cards in creation order; InitNewCard writes dealt faces from index 0 upward, so
    /// server entry i lands in column i % 5, row i / 5.
    /// </summary>
    public IList<ICard> lst_cards;
    
    public GameObject cardObj;
    
    public GameObject objCanGat;
    
    public GameObject objThanCanGat;
    
    public GameObject objAuto;
    
    public GameObject objAllBtnTienCuoc;
    
    public GameObject objHelp;
    
    public GameObject objBanChoi;

    public GameObject objBg;

    public Text txtKetQua;

    public Text txtMoney;

    public Text txtQuy;

    public Text txtMyMoney;
    
    public Button btnGatCan;

    public Button btnChuyenLoaiTien;
    
    public Button btnAuto;
    
    public Button btnXepHang;
    
    public Button btnHuongDan;
    
    public Button btnLichSu;
    
    public Button btnCloseHelp;
    
    /// <summary>
    /// Bet buttons rebuilt by ShowBetting for the currency on screen; currentTienCuoc indexes into
    /// this array in ShowJar, OnClickStart and ShowText.
    /// </summary>
    public ButtonTienCuoc[] lstBtnTienCuoc;

    public ButtonTienCuoc[] lstBtnTienCuocXu;

    public ButtonTienCuoc objBtnTienCuoc;

    public Image imgLoaiTien;
    
    public Text txtLoaiTien;

    /// <summary>
    /// Index of the chosen bet button. A currency switch keeps it as it is, so it must stay below
    /// the new button count.
    /// </summary>
    public int currentTienCuoc;

    /// <summary>
    /// Set by GatCan when the reels start and cleared near the end of ShowText. While it is set,
    /// currency switching is refused, GatCan does not restart the reels and OnClose only hides the
    /// window.
    /// </summary>
    public bool dangQuay;

    public bool isAuto;

    /// <summary>
    /// IP jar balances keyed by the bet amount as a decimal string, e.g. "1000"; jarsXu holds the
    /// same for XU. Both stay null until ShowJar(Hashtable) fills them.
    /// </summary>
    public Hashtable jars;

    public Hashtable jarsXu;
    
    public Animation aniDenNhapNhay;

    /// <summary>
    /// Hand code stored by InitNewCard and read by ShowText after the spin to choose the result
    /// label.
    /// </summary>
    private byte potWin;

    long[] bettingXu;

    long[] bettingIP;

    /// <summary>
    /// Bet amounts for the currency on screen; ShowBetting() needs it to be non-null.
    /// </summary>
    long[] currentBettingList;

    int type_win;

    /// <summary>
    /// 100 cards over 5 columns gives 20 rows per column.
    /// </summary>
    private int numCards = 100;

    private int numColumns = 5;

    private int numCardTypes = 13;

    public List<Image> lstImgCurrency = new List<Image>();

    /// <summary>
    /// Either "IP" or "XU"; it starts as IP and is changed only by CheckCurrencies.
    /// </summary>
    string currency = "IP";

    public override string uiName
    {
        get
        {
            return "ui_MiniGame_MiniPoker";
        }
    }

    private void Awake()
    {
        Utility.ChangeFrontInObject(gameObject);
        // Keeps the window alive across scene loads, so OnDestroy must remove mediator 34, which
        // is registered on the next line.
        DontDestroyOnLoad(gameObject);
        Gate.instance.registerMediator(new MiniPokerMediator(this, 34));
    }

    // Use this for initialization
    private void Start()
    {
        base.Start();
        can.worldCamera = Camera.main;
        // Positions the window and makes its canvas current before any content is built.
        ReOpen();
        // Created before initDefault, which reads its Count.
        lst_cards = new List<ICard>();
        btnGatCan.onClick.AddListener(() =>
        {
            OnClickStart();
        });
        btnXepHang.onClick.AddListener(() =>
        {
            GamePlayBase<MiniPokerManager>.Instance.GetTop();
        });
        btnHuongDan.onClick.AddListener(() =>
        {
            ShowHelp(true);
        });
        btnLichSu.onClick.AddListener(() =>
        {
            ShowHistory();
        });
        btnCloseHelp.onClick.AddListener(() =>
        {
            ShowHelp(false);
        });
        btnAuto.onClick.AddListener(() =>
        {
            SetAuto();
        });
        btnChuyenLoaiTien.onClick.AddListener(() =>
        {
            CheckCurrencies();
        });
        initDefault();
        // Asks the manager for jar balances; the jar label changes only once ShowJar(Hashtable)
        // receives them.
        GamePlayBase<MiniPokerManager>.Instance.GetJar();
        // Shows the IP balance because currency begins as IP.
        txtMyMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);

        btnChuyenLoaiTien.transform.FindChild("Image").gameObject.SetActive(false);
    }

    public void ReOpen()
    {
        // Resets the root to z 40 and Content to its local origin each time the window is shown
        // again.
        transform.position = new Vector3(0, 0, 40);
        Content.transform.localPosition = Vector3.zero;
        Singleton<GameManager>.Instance.SetCurCanvas(can);
        Singleton<GameManager>.Instance.DeSelectMiniGameTaiXiu();
    }

    void CheckCurrencies()
    {
        // Switching is refused mid-spin or in auto mode because ShowText reads currency and the
        // bet buttons when it logs the round.
        if (!dangQuay && !isAuto)
        {
            if (currency.Equals("IP"))
            {
                currency = "XU";
                // If the XU bet list has not arrived yet, the previous list stays in use and the
                // buttons are rebuilt from it.
                if (bettingXu != null)
                {
                    currentBettingList = bettingXu;
                }
                ShowBetting();
                imgLoaiTien.gameObject.SetActive(true);
                txtMyMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.xu);
                // In XU mode each currency icon hides its own Image and shows its child named
                // "Image"; the IP branch reverses this.
                foreach (var img in lstImgCurrency)
                {
                    img.GetComponent<Image>().enabled = false;
                    img.transform.FindChild("Image").gameObject.SetActive(true);
                }
            }
            else if (currency.Equals("XU"))
            {
                currency = "IP";
                if (bettingIP != null)
                {
                    currentBettingList = bettingIP;
                }
                ShowBetting();
                imgLoaiTien.gameObject.SetActive(false);
                txtMyMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
                foreach (var img in lstImgCurrency)
                {
                    img.GetComponent<Image>().enabled = true;
                    img.transform.FindChild("Image").gameObject.SetActive(false);
                }
            }
            // Redraws the jar label for the new currency, using the same bet index.
            ShowJar();
        }
        else
        {
            UIManager.Instance.ShowWarning("Không thể thay đổi khi đang quay hoặc để chế độ tự quay!");
        }
    }

    public void updateMoney(long money, string _currency, string username)
    {
        // Ignores balance pushes for the other currency or for another user, e.g. an XU update
        // while IP is shown.
        if (currency.Equals(_currency) && Singleton<GameManager>.Instance.userInfo.username.Equals(username))
        {
            txtMyMoney.text = Utility.Convert.Chip(money);
        }
    }

    // Update is called once per frame
    private void Update() { 
    }

    void OnDestroy()
    {
        // Leaves the server room only if one is still held, since OnClose may already have left it
        // and set it to null.
        if (GamePlayBase<MiniPokerManager>.Instance.room != null)
        {
            NetworkEngine.SendMessage(new LeaveRoomRequest(GamePlayBase<MiniPokerManager>.Instance.room));
        }
        UIManager.Instance.closeWindow(uiName, true);
        Gate.instance.removeMediator(34);
    }

    void initDefault()
    {
        // Builds the grid only once; a later call with cards already present does nothing.
        if (lst_cards.Count <= 0)
        {
            float kcCotBai = 0f;
            float kcHangBai = 100f;

            for (int j = 0; j < numCards; j++)
            {
                TLMNCard cardClone = new TLMNCard();
                // Card j goes to column j % 5 and row j / 5, at local y = -row * 100; e.g. j = 12
                // lands in column 2, row 2, at y = -200.
                cardClone.OnInstanceCard(cardObj, cac_cot_bai[j % numColumns].transform, new Vector3(0, -(j / numColumns) * kcHangBai + kcCotBai, 1f), new Vector3(.5f, .4f, .3f), Quaternion.identity);
                // Random.Range with int bounds excludes 52, so faces run from 0 to 51; these
                // random faces fill the reels until InitNewCard overwrites them.
                int randomCard = UnityEngine.Random.Range(0, 52);
                cardClone.OnShowCard(new Vector3(0, -(j / numColumns) * kcHangBai + kcCotBai, 1f)
                    , Vector3.zero, 0f, 0, randomCard);
                lst_cards.Add(cardClone);
            }
        }
    }

    /// <summary>
    /// Expects optional "IP" and "XU" entries. Each maps a bet key to a table with a "balance"
    /// field, and this method flattens them to bet → balance, replacing the previous table. Only
    /// the IP branch redraws the label.
    /// </summary>
    public void ShowJar(Hashtable _jars)
    {
        if (_jars.ContainsKey("IP"))
        {
            jars = new Hashtable();
            Hashtable keyValue = _jars["IP"] as Hashtable;
            foreach (DictionaryEntry de in keyValue)
            {
                jars[de.Key] = (((Hashtable)de.Value)["balance"]);
            }
            ShowJar();
        }

        if (_jars.ContainsKey("XU"))
        {
            jarsXu = new Hashtable();
            Hashtable keyValue = _jars["XU"] as Hashtable;
            foreach (DictionaryEntry de in keyValue)
            {
                jarsXu[de.Key] = (((Hashtable)de.Value)["balance"]);
            }
        }
    }

    /// <summary>
    /// Applies one pushed jar change. The entry is updated only if that bet key already exists, so
    /// pushes that arrive before the full table are dropped. Any currency other than "IP" goes to
    /// the XU table, and the label is redrawn either way.
    /// </summary>
    public void ShowJar(long betting, long jar, string currency)
    {
        if (currency.Equals("IP"))
        {
            if (jars != null && jars.ContainsKey(betting.ToString()))
            {
                jars[betting.ToString()] = jar;
            }
        }
        else
        {
            if (jarsXu != null && jarsXu.ContainsKey(betting.ToString()))
            {
                jarsXu[betting.ToString()] = jar;
            }
        }
        ShowJar();
    }

    public void ShowJar()
    {
        if (currency.Equals("IP"))
        {
            if (jars != null)
            {
                // The key is the selected bet amount as a string. A bet with no entry shows 0, and
                // a null table leaves the label untouched.
                string key = lstBtnTienCuoc[currentTienCuoc].money + string.Empty;
                string s = "0";
                if (jars.ContainsKey(key))
                {
                    s = jars[key].ToString();   
                }
                txtQuy.text = Utility.Convert.Chip(s);
            }
        }
        else
        {
            if (jarsXu != null)
            {
                string key = lstBtnTienCuoc[currentTienCuoc].money + string.Empty;
                string s = "0";
                if (jarsXu.ContainsKey(key))
                {
                    s = jarsXu[key].ToString();
                }
                txtQuy.text = Utility.Convert.Chip(s);
            }
        }
    }

    /// <summary>
    /// Stores both currency lists and rebuilds the buttons for the currency on screen.
    /// </summary>
    public void ShowBetting(BettingList bettings)
    {
        bettingIP = bettings.IP;
        bettingXu = bettings.XU; 

        if (currency.Equals("IP"))
        {
            currentBettingList = bettingIP;
        }
        else
        {
            currentBettingList = bettingXu;
        }
        ShowBetting();
    }


    public void ShowBetting()
    {
        // Clears the old buttons before adding new ones; Destroy takes effect at the end of the
        // frame.
        for (int i = objAllBtnTienCuoc.transform.childCount - 1; i >= 0; i--)
        {
            GameObject obj = objAllBtnTienCuoc.transform.GetChild(i).gameObject;
            Destroy(obj);
        }
        lstBtnTienCuoc = new ButtonTienCuoc[currentBettingList.Length];
        for (int i = 0; i < currentBettingList.Length; i++)
        {
            ButtonTienCuoc btn = Instantiate(objBtnTienCuoc);
            btn.transform.SetParent(objAllBtnTienCuoc.transform);
            btn.gameObject.SetActive(true);
            lstBtnTienCuoc[i] = btn;
            btn.SetData(i, currentBettingList[i]);
            // SetParent keeps world scale by default, so the local scale is reset to 1 under the
            // container.
            btn.gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        // Marks the first button as chosen, so the list must hold at least one bet.
        lstBtnTienCuoc[0].ShowImgChon();
    }
    /// <summary>
    /// Toggles auto mode and its indicator; the next round is chained from ShowText, not from here.
    /// </summary>
    public void SetAuto()
    {
        if (isAuto)
        {
            isAuto = false;
            objAuto.SetActive(false);
        }
        else
        {
            isAuto = true;
            objAuto.SetActive(true);
        }
    }
    
    /// <summary>
    /// Only sends the request with the chosen amount and currency; the reels move when InitNewCard
    /// is called with the dealt cards.
    /// </summary>
    public void OnClickStart()
    { 
        Gate.instance.sendNotification(MsgConstant.MSG_START_MINIPOKER, new object[] { lstBtnTienCuoc[currentTienCuoc].money , currency});
    }

    /// <summary>
    /// Stores the hand code for ShowText, then writes each dealt face into cards 0 to array.Length
    /// - 1 at their current height, so the array may hold at most 100 entries.
    /// </summary>
    public void InitNewCard(byte[] array, byte potWin)
    {
        this.potWin = potWin;
        for (int i = 0; i < array.Length; i++)
        {
            lst_cards[i].OnShowCard(new Vector3(0, lst_cards[i].gameObj.transform.localPosition.y, 1f), Vector3.zero, 0f, 0, array[i]);
        }
        GatCan(true);
    }

    /// <summary>
    /// With true, starts a spin unless one is already running. The lever drops to y 0 over 0.5 s,
    /// then iTween calls GatCan(false) on this object, which lifts the lever back to y 60. The reel
    /// sound plays on every call with true.
    /// </summary>
    public void GatCan(bool active)
    {
        if (active)
        {
            if (!dangQuay)
            {
                iTween.MoveTo(objCanGat, iTween.Hash("y", 0, "time", .5f, "islocal", true, "oncomplete", "GatCan", 
                    "oncompletetarget", this.gameObject, "oncompleteparams", false));
                iTween.MoveTo(objThanCanGat, iTween.Hash("y", 15, "time", .5f, "islocal", true));
                for (int i = 0; i < cac_cot_bai.Length; i++)
                {
                    cac_cot_bai[i].GetComponent<PokerColumn>().index = i;
                    // Column i starts 100 * i units higher and spins for 1 + 0.6 * i seconds, so
                    // column 0 stops after 1 s and column 4 after 3.4 s, from left to right.
                    cac_cot_bai[i].GetComponent<PokerColumn>().Quay(this, 100 * i, 1 + 0.6f * i, 0);
                }
                dangQuay = true;
                aniDenNhapNhay.Play();
            }
            Singleton<AudioManager>.Instance.PlaySound(AudioManager.SoundEfectCard.VONGQUAY, 2);
        }
        else
        {
            iTween.MoveTo(objCanGat, iTween.Hash("y", 60, "time", .5f, "islocal", true));
            iTween.MoveTo(objThanCanGat, iTween.Hash("y", 40, "time", .5f, "islocal", true));
        }
    }

    /// <summary>
    /// Shows the net change with a leading + for zero or positive amounts and the name of the
    /// current currency; losses keep their own minus sign. It then stops the blinking light and
    /// starts ShowText.
    /// </summary>
    public void ShowFinishGame(PlayerMiniPokerModel model)
    {
        Singleton<AudioManager>.Instance.ResetConfig(Time.timeScale);
        Singleton<AudioManager>.Instance.StopSound();
        Singleton<AudioManager>.Instance.PlaySound(AudioManager.SoundEfectCard.COIN_DROP);
        if (currency.Equals("IP"))
        {
            txtMoney.text = (model.moneyExchange < 0 ? string.Empty : "+") + Utility.Convert.Chip(model.moneyExchange) + Singleton<GameManager>.Instance.stt.currentNameIP;
        }
        else
        {
            txtMoney.text = (model.moneyExchange < 0 ? string.Empty : "+") + Utility.Convert.Chip(model.moneyExchange) + Singleton<GameManager>.Instance.stt.currentNameXu;
        }
        aniDenNhapNhay.gameObject.GetComponent<Image>().enabled = false;
        aniDenNhapNhay.Stop();
        StartCoroutine(ShowText());
    }

    /// <summary>
    /// Waits 0.5 s, sets the hand label from potWin and logs the round. It then floats the hand
    /// label upward and, 0.5 s later, the money label.
    /// </summary>
    public IEnumerator ShowText()
    {
        yield return new WaitForSeconds(0.5f);
        // Codes 1 to 9 pick a hand name and 0 clears the label; any other code keeps the previous
        // text.
        switch (potWin)
        { 
            case 0:
                txtKetQua.text = string.Empty;
                break;
            case 1:
                txtKetQua.text = "Đôi J+";
                break;
            case 2:
                txtKetQua.text = "Hai đôi";
                break;
            case 3:
                txtKetQua.text = "Sám";
                break;
            case 4:
                txtKetQua.text = "Sảnh";
                break;
            case 5:
                txtKetQua.text = "Thùng";
                break;
            case 6:
                txtKetQua.text = "Cù lũ";
                break;
            case 7:
                txtKetQua.text = "Tứ quý";
                break;
            case 8:
                txtKetQua.text = "Thùng phá sảnh";
                break;
            case 9:
                txtKetQua.text = "Thùng phá sảnh Át";
                break;
            default:
                break;
        }
        // The history row holds the sequence number (count + 1), the local time, the bet with its
        // currency name, the hand label and the money label. The list keeps at most 215 rows and
        // drops the oldest.
        string[] result = new string[5];
        result[0] = GamePlayBase<MiniPokerManager>.Instance.results.Count + 1 + string.Empty;
        result[1] = (Utility.Convert.TimeToStringShort(DateTime.Now));
        if (currency.Equals("IP"))
        {
            result[2] = (Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + Singleton<GameManager>.Instance.stt.currentNameIP);
        }
        else
        {
            result[2] = (Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + currency);
        }
        result[3] = (txtKetQua.text);
        result[4] = (txtMoney.text);
        GamePlayBase<MiniPokerManager>.Instance.results.Add(result);
        if (GamePlayBase<MiniPokerManager>.Instance.results.Count > 215)
        {
            GamePlayBase<MiniPokerManager>.Instance.results.RemoveAt(0);
        }

        txtKetQua.gameObject.SetActive(true);
        // When the 2 s move ends, oncomplete calls hideTxtKetQua on this object to reset the
        // label.
        iTween.MoveTo(txtKetQua.gameObject, iTween.Hash("y", 150, "time", 2f, "islocal", true, "oncomplete", "hideTxtKetQua", "oncompletetarget", gameObject));
        txtKetQua.fontSize = txtKetQua.fontSize + type_win;
        yield return new WaitForSeconds(0.5f);
        txtMoney.gameObject.SetActive(true);
        iTween.MoveTo(txtMoney.gameObject, iTween.Hash("y", 120, "time", 2f, "islocal", true, "oncomplete", "hideTxtMoney", "oncompletetarget", gameObject));
        txtMoney.fontSize = txtMoney.fontSize + type_win;

        // Cleared before the auto wait so GatCan can start the next round.
        dangQuay = false;

        // Auto mode chains the next spin 2 s after the result by sending the start request again,
        // unless it was switched off during the wait.
        if (isAuto)
        {
            yield return new WaitForSeconds(2f);
            if (isAuto)
            {
                OnClickStart();
            }
        }
    }

    /// <summary>
    /// Returns the label to its origin and to size 32 so the next result rises from the same spot
    /// and size.
    /// </summary>
    public void hideTxtKetQua()
    {
        txtKetQua.gameObject.SetActive(false);
        txtKetQua.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        txtKetQua.fontSize = 32;
    }

    /// <summary>
    /// Same reset for the money label.
    /// </summary>
    public void hideTxtMoney()
    {
        txtMoney.gameObject.SetActive(false);
        txtMoney.gameObject.transform.localPosition = new Vector3(0, 0, 0);
        txtMoney.fontSize = 32;
    }

    public void ShowHistory()
    {
        UIManager.Instance.openWindow("ui_history_minipoker");
    }

    public void ShowHelp(bool isShow)
    {
        objHelp.SetActive(isShow);
    }

    public void ShowTop()
    {
        UIManager.Instance.openWindow("ui_top_minipoker");

    }
    /// <summary>
    /// While spinning or in auto mode, only the background and table are scaled to zero, which
    /// keeps the room and the running coroutine. Otherwise the window leaves the room, clears it in
    /// the manager and closes normally.
    /// </summary>
    public override void OnClose()
    {
        if (dangQuay || isAuto)
        {
            objBg.transform.localScale = Vector3.zero;
            objBanChoi.transform.localScale = Vector3.zero;
        }
        else
        {
            NetworkEngine.SendMessage(new LeaveRoomRequest(GamePlayBase<MiniPokerManager>.Instance.room));
            GamePlayBase<MiniPokerManager>.Instance.room = null;
            base.OnClose();
        }
        
    }
}

/*
 * Drives the three-column slot popup for the TayDuKy mini game. Start wires the buttons, fills the
 * bet buttons for the current currency, asks for the jar pools and the prize table, and builds
 * random reel icons. A spin request goes out from OnClickStart. onStartGame draws the server's
 * icons and slides the columns in, and HandFinish lights the winning lines, shows the win and
 * records history. When the effect tween completes it calls ResetGame, which frees the board or,
 * in auto mode, starts the next spin. dangQuay, and for currency and payline changes also isAuto,
 * gate what the player may change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class TayDuKyView : PopupBase
{
    public override string uiName
    {
        get
        {
            return "ui_MiniGame_TayDuKy";
        }
    }

    /// <summary>
    /// Gets the main camera as its worldCamera, and ReOpen makes it GameManager's current canvas.
    /// </summary>
    public Canvas can;

    /// <summary>
    /// True from the spin request until ResetGame, or until a warning refuses the request. While it
    /// is set, bet, currency and payline changes are refused.
    /// </summary>
    public bool dangQuay;
    /// <summary>
    /// Set and cleared by AutoRotate. While it is set, ResetGame starts the next spin instead of
    /// re-enabling Play, and currency and payline changes are refused.
    /// </summary>
    public bool isAuto;

    public Animation aniDenNhapNhay;

    /// <summary>
    /// IP jar pool amounts keyed by bet string, such as "1000"; null until ShowJar(Hashtable) fills
    /// it.
    /// </summary>
    public Hashtable jars;
    /// <summary>
    /// XU jar pool amounts, keyed the same way as jars.
    /// </summary>
    public Hashtable jarsXu;
    public List<CuaDatInfor> lstCuaDat;

    /// <summary>
    /// Bet buttons; currentTienCuoc indexes the selected one, and ShowBetting fills one per entry
    /// of currentBettingList.
    /// </summary>
    public ButtonTienCuoc[] lstBtnTienCuoc;
    public ButtonTienCuoc objBtnTienCuoc;

    #region Buttons
    public Button btnChonLe;
    public Button btnChonChan;
    public Button btnChonTatCa;
    public Button btnHuy;
    public Button btnPlay;
    public Button btnChuyenLoaiTien;
    public Button btnAuto;
    public Button btnXepHang;
    public Button btnHuongDan;
    public Button btnLichSu;
    public Image imgLoaiTien;
    public Text txtLoaiTien;
    #endregion

    /// <summary>
    /// Index into lstBtnTienCuoc of the selected bet. It is also the button whose check mark
    /// ShowImgChon hides before it moves the selection.
    /// </summary>
    public int currentTienCuoc;

    public Text txtQuy;
    public Text txtNumCuaDat;//sô cưa đặt trên bàn chơi

    public Sprite[] spr_items;
    public GameObject[] cac_cot_items;
    public GameObject[] winLines;
    public GameObject objBanChoi;
    public GameObject itemPrefab;
    public GameObject effectNode;
    public GameObject effectNoHuNode;
    public Text lblJarRatio;
    public Text lblMoneyExchange;

    #region private variable
    /// <summary>
    /// Set by ShowMucCuoc to moneyPiBetList for "IP" and to moneyXuBetList otherwise.
    /// </summary>
    private string[] currentBettingList;
    /// <summary>
    /// The idle board holds numItems icons spread over numColumns columns, each drawn from the
    /// first numItemsType sprites.
    /// </summary>
    private int numItems = 70;
    private int numColumns = 3;
    private int numItemsType = 7;

    /// <summary>
    /// Icon i sits in column i % numColumns, so index order runs across the columns row by row.
    /// </summary>
    public IList<Image> lst_items;
    /// <summary>
    /// Either "IP" or "XU"; CheckCurrencies switches between them.
    /// </summary>
    public string currency = "IP";
    public List<Image> lstImgCurrency = new List<Image>();
    /// <summary>
    /// Parallel to lst_ketqua: row n's label is filled together with row n's icons in
    /// ShowPhanThuong.
    /// </summary>
    public List<Text> lst_phanthuong;
    public List<GameObject> lst_ketqua;
    #endregion

    #region const
    /// <summary>
    /// Bet amounts as strings; they also serve as the keys of jars and jarsXu.
    /// </summary>
    private string[] moneyPiBetList = { "100", "1000", "10000" };
    private string[] moneyXuBetList = { "1000", "10000", "100000" };

    public string CMD = "TayDuKy";
    #endregion

    /// <summary>
    /// DontDestroyOnLoad keeps the popup across scene loads. The mediator registered here is
    /// removed again in OnDestroy.
    /// </summary>
    protected virtual void Awake()
    {
        Utility.ChangeFrontInObject(gameObject);
        DontDestroyOnLoad(gameObject);
        MVC.entrance.gate.Gate.instance.registerMediator(new TayDuKyMediator(this,(uint)MiniGameComponentId.MINIGAME_TAYDUKY));
    }

    protected virtual void Start()
    {
        // lst_items must exist before initDefaultItems, and the bet buttons must be filled by
        // ShowMucCuoc before any jar display reads lstBtnTienCuoc[currentTienCuoc]. Every payline
        // starts out selected.
        base.Start();
        initCamera();
        lst_items = new List<Image>();
        btnPlay.onClick.AddListener(() =>
        {
            OnClickStart();
        });
        btnChonLe.onClick.AddListener(() =>
        {
            OnclickSelectLe();
        });
        btnChonChan.onClick.AddListener(() =>
        {
            OnclickSelectChan();
        });
        btnChonTatCa.onClick.AddListener(() =>
        {
            OnClickSlectAll(true);
        });
        btnHuy.onClick.AddListener(() =>
        {
            OnClickSlectAll(false);
        });
        btnAuto.onClick.AddListener(()=>{
            AutoRotate();
        });
        btnChuyenLoaiTien.onClick.AddListener(()=>{
            CheckCurrencies();
        });
        ShowMucCuoc();
        getJar();
        OnClickSlectAll(true);
        initDefaultItems();
        GetPhanThuong();
    }

    void Update()
    {

    }

    void initCamera()
    {
        can.worldCamera = Camera.main;
        ReOpen();
    }

    public void ReOpen()
    {
        // Places the popup at z = 40 and recentres Content each time it is reopened.
        transform.position = new Vector3(0, 0, 40);
        Content.transform.localPosition = Vector3.zero;
        Singleton<GameManager>.Instance.SetCurCanvas(can);
        Singleton<GameManager>.Instance.DeSelectMiniGameTaiXiu();
    }

    public virtual void getJar()
    {
        GamePlayBase<TayDuKyManager>.Instance.GetJar();
    }

    /// <summary>
    /// On the first call it creates 70 icons with random sprites. Index i goes to column i % 3,
    /// which gives column 0 twenty-four icons and columns 1 and 2 twenty-three each. Later calls
    /// only redraw sprites on existing icons.
    /// </summary>
    void initDefaultItems()
    {
        if (lst_items.Count <= 0)
        {
            float startX = 10;
            float startY = 60;
            for (var i = 0; i < numItems; i++)
            {
                GameObject item;
                item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                Image itemImage = item.GetComponentInChildren<Image>();
                int randomItemIndex = UnityEngine.Random.Range(0, numItemsType);
                itemImage.sprite = spr_items[randomItemIndex];
                item.transform.SetParent(cac_cot_items[i % numColumns].transform);
                item.transform.localScale = new Vector3(1, 1, 1);
                itemImage.SetNativeSize();

                lst_items.Add(itemImage);
            }
        }
        else
        {
            // With numColumns 3 this covers indices 15 to 29, rows five to nine of the board.
            for (int i = 5 * numColumns; i < 2 * 5 * numColumns; i++)
            {
                int randomItemIndex = UnityEngine.Random.Range(0, numItemsType);
                lst_items[i].sprite = spr_items[randomItemIndex * 2];
            }
        }
    }

    public virtual void OnClickStart()
    {
        if (!dangQuay)
        {
            // The request goes out only with at least one payline. dangQuay is set with it, so a
            // second click before the answer sends nothing.
            if (GetSlostBet().Count > 0)
            {
                NetworkEngine.SendMiniGameExtensionRequest(CMD, new StartGPNuoiGaModel(lstBtnTienCuoc[currentTienCuoc].money, GetSlostBet().ToArray(), currency), GamePlayBase<TayDuKyManager>.Instance.room);
                dangQuay = true;
            }
            else
            {
                UIManager.Instance.ShowMessage("Bạn phải chọn cửa đặt trước khi quay.");
            }
        }
        else
        {
            UIManager.Instance.ShowMessage("Chưa kết thúc ván!");
        }
    }

    /// <summary>
    /// Locks Play, starts the blinking light animation and draws the server's icons before the
    /// columns start moving.
    /// </summary>
    public void onStartGame(List<int> items)
    {
        dangQuay = true;
        aniDenNhapNhay.Play();
        btnPlay.interactable = false;
        initItems(items);
        for (var i = 0; i < cac_cot_items.Length; i++)
        {
            // MoveFrom starts each column 2300 units above its local place and slides it back.
            // Column i takes 2.5 + 0.5·i seconds, so three columns land after 2.5, 3.0 and 3.5
            // seconds, left to right.
            iTween.MoveFrom(cac_cot_items[i], iTween.Hash("y", 2300, "time", 2.5f + 0.5f * i, "islocal", true));
        }
    }

    /// <summary>
    /// Money awards add their ratios into count, and a jar award supplies the jar text. For
    /// example, money ratios 2 and 5 plus a jar ratio 10 give count 7 and "10% Hũ", which
    /// saveHistory turns into "x7 mức cược + 10% Hũ".
    /// </summary>
    public void HandFinish(SlotItemsInforModel model)
    {
        int count = 0;
        string stringNoHu = string.Empty;
        string stringKetQua = string.Empty;

        for (int i = 0; i < model.awards.Length; i++)
        {
            if (model.awards[i].awardType == "money")
            {
                count += model.awards[i].ratio;
            }
            else if (model.awards[i].awardType == "jar")
            {
                stringNoHu = model.awards[i].ratio + "% Hũ";
            }
        }

        ShowLineFinish(model.awards);

        effectNode.SetActive(true);
        // When the tween completes, iTween calls StopEffect on this gameObject, and that is what
        // ends the round.
        iTween.RotateBy(effectNode, iTween.Hash("z", 360, "time", 5, "oncomplete", "StopEffect", "oncompletetarget", gameObject));
        // Only a positive change gets an added plus sign.
        lblMoneyExchange.text = (model.player.moneyExchange > 0 ? "+" : string.Empty) + Utility.Convert.Chip(model.player.moneyExchange);

        saveHistory(stringNoHu, stringKetQua, count,model);
    }

    void StopEffect()
    {
        ResetGame();
    }

    /// <summary>
    /// Builds a five-column history row: sequence number, short time, bet with currency name, money
    /// change and the result text. The stringKetQua argument is rebuilt here from countRatio and
    /// stringNoHu.
    /// </summary>
    public virtual void saveHistory(string stringNoHu, string stringKetQua, int countRatio, SlotItemsInforModel model)
    {
        string[] lichSu = new string[5];
        // The number is taken before the add, so the first row is "1".
        lichSu[0] = (GamePlayBase<TayDuKyManager>.Instance.results.Count + 1) + string.Empty;
        lichSu[1] = Utility.Convert.TimeToStringShort(DateTime.Now);
        if (currency.Equals("IP"))
        {
            lichSu[2] = Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + Singleton<GameManager>.Instance.stt.currentNameIP;
        }
        else
        {
            lichSu[2] = Utility.Convert.Chip(lstBtnTienCuoc[currentTienCuoc].money) + " " + currency;
        }

        if (stringNoHu != string.Empty)
        {
            stringKetQua = "x" + countRatio + " mức cược + " + stringNoHu;
        }
        else
        {
            stringKetQua = "x" + countRatio + " mức cược";
        }

        lichSu[3] = (model.player.moneyExchange > 0 ? "+" : string.Empty) + Utility.Convert.Chip(model.player.moneyExchange);
        lichSu[4] = stringKetQua;

        GamePlayBase<TayDuKyManager>.Instance.results.Add(lichSu);

        // Keeps at most 215 rows: adding a 216th drops the oldest.
        if (GamePlayBase<TayDuKyManager>.Instance.results.Count > 215)
        {
            GamePlayBase<TayDuKyManager>.Instance.results.RemoveAt(0);
        }
    }

    /// <summary>
    /// pot is 1-based, so pot 1 lights winLines[0]. If several jar awards come in, the last one's
    /// ratio is shown.
    /// </summary>
    void ShowLineFinish(SlotAwadsModel[] model)
    {
        bool isJar = false;
        int ratioJar = 0;
        for (int i = 0; i < model.Length; i++)
        {
            winLines[model[i].pot - 1].transform.FindChild("Image").gameObject.SetActive(true);
            winLines[model[i].pot - 1].transform.FindChild("Line").gameObject.SetActive(true);

            if (model[i].awardType == "jar")
            {
                isJar = true;
                ratioJar = model[i].ratio;
            }
        }

        if (isJar)
        {
            lblJarRatio.text = ratioJar + "%";
            effectNoHuNode.active = true;
        }

    }

    /// <summary>
    /// Server values are 1-based sprite numbers, so value 1 shows spr_items[0]. Value i lands on
    /// lst_items[i], which puts it in column i % 3.
    /// </summary>
    void initItems(List<int> dulieu_tu_server)
    {
        for (var i = 0; i < dulieu_tu_server.Count; i++)
        {
            lst_items[i].sprite = spr_items[dulieu_tu_server[i] - 1];
            lst_items[i].SetNativeSize();
        }
    }

    /// <summary>
    /// Rebuilds both pool tables from the server table. Each bet key maps to a table whose
    /// "currencies" entry holds the IP amount for the IP bets and the XU amount for the XU bets.
    /// </summary>
    public void ShowJar(Hashtable _jars)
    {
        jarsXu = new Hashtable();
        jars = new Hashtable();
        for (var i = 0; i < moneyPiBetList.Length; i++)
        {
            Hashtable data = _jars[moneyPiBetList[i]] as Hashtable;
            Hashtable currencies = data["currencies"] as Hashtable;
            jars[moneyPiBetList[i]] = currencies["IP"];
        }

        for (var i = 0; i < moneyXuBetList.Length; i++)
        {
            Hashtable data = _jars[moneyXuBetList[i]] as Hashtable;
            Hashtable currencies = data["currencies"] as Hashtable;
            jarsXu[moneyXuBetList[i]] = currencies["XU"];
        }
        // Both tables are ready, so the pool of either currency shows.
        ShowJar();

    }
    /// <summary>
    /// Shows the pool for the selected bet in the current currency. A bet with no pool entry shows
    /// "0", and nothing changes while the table is still null.
    /// </summary>
    public void ShowJar()
    {
        if (currency.Equals("IP"))
        {
            if (jars != null)
            {
                string bet = lstBtnTienCuoc[currentTienCuoc].money.ToString();
                string jar = "0";
                if (jars.ContainsKey(bet))
                {
                    jar = jars[bet].ToString();
                }
                txtQuy.text = Utility.Convert.Chip(jar);
            }
        }
        else
        {
            if (jarsXu != null)
            {
                string bet = lstBtnTienCuoc[currentTienCuoc].money.ToString();
                string jar = "0";
                if (jarsXu.ContainsKey(bet))
                {
                    jar = jarsXu[bet].ToString();
                }
                txtQuy.text = Utility.Convert.Chip(jar);
            }
        }
    }

    /// <summary>
    /// Writes amount and index into the first currentBettingList.Length buttons, then selects the
    /// first. That selection is refused while a spin is running.
    /// </summary>
    public void ShowBetting()
    {
        for (var i = 0; i < currentBettingList.Length; i++)
        {
            lstBtnTienCuoc[i].SetData(i, long.Parse(currentBettingList[i]));
            lstBtnTienCuoc[i].gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
        ShowImgChon(lstBtnTienCuoc[0]);
    }

    /// <summary>
    /// Moves the check mark from the old button to btn, stores its index and refreshes the pool
    /// shown for the new bet.
    /// </summary>
    public void ShowImgChon(ButtonTienCuoc btn)
    {
        if (!dangQuay)
        {
            lstBtnTienCuoc[currentTienCuoc].imgChon.gameObject.SetActive(false);
            btn.imgChon.gameObject.SetActive(true);
            currentTienCuoc = btn.index;
            ShowJar();
        }
        else
        {
            UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
        }
    }

    public void ShowMucCuoc()
    {
        if (currency.Equals("IP"))
        {
            currentBettingList = moneyPiBetList;
        }
        else
        {
            currentBettingList = moneyXuBetList;
        }
        ShowBetting();
    }

    /// <summary>
    /// Toggles between "IP" and "XU", showing imgLoaiTien for XU and txtLoaiTien for IP. The bet
    /// list, selection and pool display are then rebuilt for the new currency.
    /// </summary>
    void CheckCurrencies()
    {
        if (!dangQuay && !isAuto)
        {
            if (currency.Equals("IP"))
            {
                currency = "XU";
                imgLoaiTien.gameObject.SetActive(true);
                txtLoaiTien.gameObject.SetActive(false);
            }
            else if (currency.Equals("XU"))
            {
                currency = "IP";
                imgLoaiTien.gameObject.SetActive(false);
                txtLoaiTien.gameObject.SetActive(true);
            }
            ShowMucCuoc();
            ShowBetting();
            ShowJar();
        }
        else
        {
            UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
        }
    }

    public void  OnClickSlectAll(bool active)
    {
        if(!dangQuay && !isAuto)
        {
            foreach (CuaDatInfor cda in lstCuaDat)
            {
                cda.Select(active);
            }
        }
        else
        {
            UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
        }
        
    }

    /// <summary>
    /// Clears every payline, then selects those whose GameObject name parses to an even integer.
    /// The names must be numeric.
    /// </summary>
    public void OnclickSelectChan()
    {
        if(!dangQuay && !isAuto)
        {
            OnClickSlectAll(false);
            foreach (CuaDatInfor cda in lstCuaDat)
            {
                if (int.Parse(cda.gameObject.name) % 2 == 0)
                {
                    cda.Select(true);
                }
            }
        }
        else
        {
            UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
        }
        
    }

    /// <summary>
    /// Same as OnclickSelectChan but keeps the odd-named paylines.
    /// </summary>
    public void OnclickSelectLe()
    {
        if(!dangQuay && !isAuto)
        {
            OnClickSlectAll(false);
            foreach (CuaDatInfor cda in lstCuaDat)
            {
                if (int.Parse(cda.gameObject.name) % 2 != 0)
                {
                    cda.Select(true);
                }
            }
        }
        else
        {
            UIManager.Instance.ShowMessage("Không thể thay đổi khi đang quay!");
        }
    }

    public void ShowNumberCuaDat()
    {
        txtNumCuaDat.text = GetSlostBet().Count.ToString();
    }

    /// <summary>
    /// Returns the selected payline numbers in lstCuaDat order, parsed from the GameObject names.
    /// For example, selected "2" and "4" give [2, 4]. The names must fit in a byte.
    /// </summary>
    public List<byte> GetSlostBet()
    {
        List<byte> slots = new List<byte>();
        foreach (CuaDatInfor cda in lstCuaDat)
        {
            if (cda.isActive)
            {
                slots.Add(byte.Parse(cda.gameObject.name));
            }
        }
        return slots;
    }

    /// <summary>
    /// Reached through StopEffect once the win effect finishes. It clears the result display and
    /// dangQuay. In auto mode it sends the next spin at once, which chains rounds until AutoRotate
    /// turns auto off.
    /// </summary>
    public void ResetGame()
    {
        effectNode.SetActive(false);
        effectNoHuNode.SetActive(false);
        lblJarRatio.text = string.Empty;
        lblMoneyExchange.text = string.Empty;
        dangQuay = false;
        for (int i = 0; i < winLines.Length; i++)
        {
            winLines[i].transform.FindChild("Image").gameObject.SetActive(false);
            winLines[i].transform.FindChild("Line").gameObject.SetActive(false);
        }

        if (!isAuto)
        {
            btnPlay.interactable = true;
        }
        else
        {
            OnClickStart();
        }
    }

    /// <summary>
    /// Turning auto on needs CheckMoney to pass and sends the first spin right away. Turning it off
    /// only stops the chain after the current round.
    /// </summary>
    public void AutoRotate()
    {
        if (isAuto)
        {
            isAuto = false;
            btnAuto.GetComponentInChildren<Text>().text = "TỰ QUAY";
        }
        else
        {
            if (CheckMoney())
            {
                isAuto = true;
                btnAuto.GetComponentInChildren<Text>().text = "HỦY";
                OnClickStart();
            }
            else
            {
                UIManager.Instance.ShowMessage("Bạn không đủ tiền cược!");
            }
        }
        
    }

    /// <summary>
    /// The needed amount is payline count × selected bet. For example, 5 paylines at 1000 need a
    /// balance of at least 5000 in money for IP or in xu for XU.
    /// </summary>
    public bool CheckMoney()
    {
        if (currency == "IP")
        {
            if (Singleton<GameManager>.Instance.userInfo.money >= GetSlostBet().Count * lstBtnTienCuoc[currentTienCuoc].money)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (Singleton<GameManager>.Instance.userInfo.xu >= GetSlostBet().Count * lstBtnTienCuoc[currentTienCuoc].money)
            {
                return true;
            }
                
            return false;
        }
        
    }

    /// <summary>
    /// Only bets that already have a pool entry are updated; other bets are ignored. The display is
    /// refreshed either way.
    /// </summary>
    public void UpdateJar(JarUpdate jarUpdate)
    {
        if (jarUpdate.currency.Equals("IP"))
        {
            if (jars != null)
            {
                string bet = jarUpdate.extraParams.betting.ToString();

                if (jars.ContainsKey(bet))
                {
                    jars[bet] = jarUpdate.money;
                }
            }
        }
        else
        {
            if (jarsXu != null)
            {
                string bet = jarUpdate.extraParams.betting.ToString();

                if (jarsXu.ContainsKey(bet))
                {
                    jarsXu[bet] = jarUpdate.money;
                }
            }
        }
        ShowJar();
    }

    public virtual void GetPhanThuong()
    {
        // Sends an empty SlotModelRequest on the game command; Start sends it once when the popup
        // opens.
        NetworkEngine.SendMiniGameExtensionRequest(CMD, new SlotModelRequest(), GamePlayBase<TayDuKyManager>.Instance.room);
    }
    public virtual void GetTop()
    {
        // Always asks for the IP ranking.
        GamePlayBase<TayDuKyManager>.Instance.GetTop("IP");
    }

    public void ShowHistory()
    {
        // The window is looked up by name after opening and gets the shared results list.
        UIManager.Instance.openWindow("ui_history_slot");
        GameObject historyWindow = GameObject.Find("ui_history_slot");
        if (historyWindow != null)
        {
            historyWindow.GetComponent<LSSlotView>().init(GamePlayBase<TayDuKyManager>.Instance.results);
        }
    }

    /// <summary>
    /// Each award of each item takes the next row of lst_ketqua and lst_phanthuong, so both lists
    /// need at least as many rows as there are awards in total. For example, item id 3 with an
    /// award of number 3 and ratio 20 gives three spr_items[2] icons and "x20 lần".
    /// </summary>
    public void ShowPhanThuong(ItemInfoModel model)
    {
        int index = 0;
        for (int i = 0; i < model.itemsInfo.Length; i++)
        {
            ItemInfo itemInfo = model.itemsInfo[i];
            for (int j = 0; j < itemInfo.awards.Length; j++)
            {
                // Clears the row's old icons before adding new ones. Unity only finishes Destroy
                // at the end of the frame.
                for (int k = lst_ketqua[index].transform.childCount - 1; k >= 0; k--)
                {
                    GameObject item = lst_ketqua[index].transform.GetChild(k).gameObject;
                    Destroy(item);
                }

                for (var k = 0; k < itemInfo.awards[j].number; k++)
                {
                    GameObject item;
                    item = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Image itemImage = item.GetComponentInChildren<Image>();

                    int spriteIndex = itemInfo.id - 1;
                    itemImage.sprite = spr_items[spriteIndex];
                    item.transform.SetParent(lst_ketqua[index].transform);
                    item.transform.localScale = new Vector3(1, 1, 1);
                    itemImage.SetNativeSize();
                }

                if (itemInfo.awards[j].awardType == "jar")
                {
                    lst_phanthuong[index].text = itemInfo.awards[j].ratio + "% Hũ";
                }
                else
                {
                    lst_phanthuong[index].text = "x" + itemInfo.awards[j].ratio + " lần";
                }

                index++;
            }
        }
    }

    void OnDestroy()
    {
        // Leaves the room and clears it, so a later OnClose does not send a second leave. The
        // mediator is then unregistered.
        if (GamePlayBase<TayDuKyManager>.Instance.room != null)
        {
            NetworkEngine.SendMessage(new Sfs2X.Requests.LeaveRoomRequest(GamePlayBase<TayDuKyManager>.Instance.room));
            GamePlayBase<TayDuKyManager>.Instance.room = null;
        }

        UIManager.Instance.closeWindow(uiName, true);
        MVC.entrance.gate.Gate.instance.removeMediator((int)MiniGameComponentId.MINIGAME_TAYDUKY);
    }

    /// <summary>
    /// While a spin or auto mode is running, the board is only hidden by scaling it to zero, and
    /// the room is kept. Otherwise the room is left and the popup closes.
    /// </summary>
    public override void OnClose()
    {
        if (dangQuay || isAuto)
        {
            objBanChoi.transform.localScale = Vector3.zero;
        }
        else
        {
            if (GamePlayBase<TayDuKyManager>.Instance.room != null)
            {
                NetworkEngine.SendMessage(new Sfs2X.Requests.LeaveRoomRequest(GamePlayBase<TayDuKyManager>.Instance.room));
                GamePlayBase<TayDuKyManager>.Instance.room = null;
            }
            base.OnClose();
        }

    }
}

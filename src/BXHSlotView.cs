/*
 * Fills a top-list popup from a list of hashtables. init builds one row per entry by cloning
 * itemPref under grid, and sets each row's texts: time, username, bet, amount and type with
 * percent. The manager opens this popup by the name "ui_top_slot", which uiName returns, and then
 * calls init on it.
 */
using MVC.entrance.gate;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BXHSlotView : PopupBase
{
    public override string uiName
    {
        get { return "ui_top_slot"; }
    }

    public GameObject grid;
    public GameObject itemPref;

    private void Awake()
    {
        Utility.ChangeFrontInObject(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    public void init(ArrayList BXH)
    {
        // A null list leaves the popup with no rows and raises no error.
        if (BXH != null)
        {
            for (int i = 0; i < BXH.Count; i++)
            {
                Hashtable item = (Hashtable)BXH[i];
                GameObject gob = Instantiate(itemPref);
                BXHItem b = gob.GetComponent<BXHItem>();
                // Even-indexed rows hide bg_transparent, so rows 0, 2 and 4 differ in background
                // from rows 1, 3 and 5.
                if (i % 2 == 0)
                {
                    b.bg_transparent.SetActive(false);
                }
                System.DateTime time = Utility.Convert.StringToTime(item["created_time"].ToString(), "vi-VN");
                b.lstText[0].text = Utility.Convert.TimeToStringShortDay(time);
                b.lstText[1].text = item["username"].ToString();
                Hashtable param = (Hashtable)item["extra_params"];
                b.lstText[2].text = param["betting"].ToString() + " " + Utility.Convert.ChangeTextToCurrentMoney(item["currency"].ToString());
                b.lstText[3].text = item["amount"].ToString() + " " + Utility.Convert.ChangeTextToCurrentMoney(item["currency"].ToString());
                // The stored fraction is scaled for display; for example, a percent of 0.5 becomes
                // 50 and shows as the type followed by "50%".
                float p = float.Parse(item["percent"].ToString()) * 100;
                b.lstText[4].text = item["type"].ToString() + " " + p + "%";
                gob.transform.SetParent(grid.transform);
                gob.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}

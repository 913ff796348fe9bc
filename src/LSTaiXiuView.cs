/*
 * Paged popup showing the TaiXiu results held by MiniGameTaiXiuManager. Start builds one page
 * button per block of 20 results and copies the result list in reversed order. It then shows page
 * 1 through Show. Show reads the page number from a button's label, replaces the rows in content
 * with that page's slice, and disables that page's button. It re-enables the button of the page
 * shown before.
 */
using UnityEngine;
using System.Collections;
using MVC.interfaces;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class LSTaiXiuView : PopupBase
{
	public GameObject itemPrefab;
	public GameObject content;
    public GameObject btnPage;
    public GameObject page;
    public Button btnFirst;
	/// <summary>
	/// Rows per page in Show; the page-button count in Start divides by the literal 20.
	/// </summary>
	public int max = 20;
    public IList<Button> btns;
    public int currentPage;
    public List<string[]> results;
    public override string uiName
	{
		get
		{
            return "ui_history_taixiu";
		}
	}

	// Use this for initialization
	void Start () {
        base.Start();
        btns = new List<Button>();
        print(GamePlayBase<MiniGameTaiXiuManager>.Instance.results.Count);
        btnPage.SetActive(true);
        // Loop runs Count/20 + 1 times, so 45 results give buttons 1 to 3 and 0 results still give
        // button 1. The button template is active only while it is being cloned.
        for (int i = 0; i <= GamePlayBase<MiniGameTaiXiuManager>.Instance.results.Count/20; i++)
        {
            GameObject obj = Instantiate(btnPage);
            obj.GetComponentInChildren<Text>().text = (i + 1) + string.Empty;
            obj.transform.SetParent(page.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.SetActive(true);
            btns.Add(obj.GetComponent<Button>());
        }
        btnPage.SetActive(false);
        // A reversed copy, so the manager's own list keeps its order.
        results = new List<string[]>(GamePlayBase<MiniGameTaiXiuManager>.Instance.results);
        results.Reverse();
        Show(btns[0]);

    }
	
	void Update () {
	}
    /// <summary>
    /// currentPage starts at 0, so the first call always rebuilds. Clicking the page already shown
    /// does nothing.
    /// </summary>
    public void Show(Button btn)
    {
        int page = Convert.ToInt32(btn.gameObject.transform.GetComponentInChildren<Text>().text);
        if (currentPage != page)
        {
            for (int i = content.transform.childCount - 1; i >= 0; i--)
            {
                GameObject child = content.transform.GetChild(i).gameObject;
                Destroy(child);
            }
            btn.interactable = false;
            // Page p covers indices (p-1)*max to p*max-1. With max 20, page 3 covers 40 to 59, and
            // indices past results.Count are skipped.
            for (int i = (page - 1) * max; i < page * max; i++)
            {
                if (i < results.Count)
                {
                    string[] info = results[i];
	            GameObject obj = Instantiate(itemPrefab);
                BXHItem item = obj.GetComponent<BXHItem>();
                // Rows at even indices hide bg_transparent, which gives alternating row
                // backgrounds.
                if(i % 2 == 0)
                {
                    item.bg_transparent.SetActive(false);
                }
                // Each of the item's text fields takes the matching column of the result row,
                // formatted as money.
                for (int j = 0; j < item.lstText.Length; j++)
                {
                    item.lstText[j].text = Utility.Convert.ChangeTextToCurrentMoney(info[j]);
                }
                obj.transform.SetParent(content.transform);
	    	    obj.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
            if (currentPage > 0)
            {
                btns[currentPage - 1].interactable = true;
            }
            currentPage = page;
        }
    }
}

/*
 * Shows a paged history of result rows. init creates one numbered page button per block of twenty,
 * reverses a copy of the list and shows page one. Show reads the page number from the button's
 * label, rebuilds content with up to max rows for that page, and swaps which button is disabled.
 * currentPage holds the page on screen and starts at -1, so the first Show always draws.
 */
using MVC.entrance.gate;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LSSlotView : PopupBase
{

    public GameObject itemPrefab;
    public GameObject content;
    public List<string[]> results;
    public GameObject btnPage;
    public GameObject page;
    public Button btnFirst;
    public IList<Button> btns;

    public int currentPage;
    public int max = 20;

    public override string uiName
    {
        get { return "ui_history_slot"; }
    }

    void Start()
    {
        base.Start();
    }



    // Update is called once per frame
    void Update()
    {

    }

    public void init(List<string[]> lst)
    {
        btns = new List<Button>();
        currentPage = -1;
        btnPage.SetActive(true);
        for (int i = 0; i <= lst.Count / 20; i++)
        {
            GameObject gob = Instantiate(btnPage);
            gob.transform.GetComponentInChildren<Text>().text = (i + 1) + "";
            gob.transform.SetParent(page.transform);
            gob.transform.localScale = new Vector3(1, 1, 1);
            gob.SetActive(true);
            btns.Add(gob.GetComponent<Button>());
        }
        btnPage.SetActive(false);
        // A copy is reversed, so the caller's list keeps its order while its last entry appears
        // first here.
        results = new List<string[]>(lst);
        results.Reverse();
        Show(btns[0]);
    }

    public void Show(Button btn)
    {
        // The page number is parsed from the label text set in init, so labels must stay plain
        // numbers.
        int index = Convert.ToInt32(btn.gameObject.transform.GetComponentInChildren<Text>().text);
        if (currentPage != index)
        {
            for (int i = content.transform.childCount - 1; i >= 0; i--)
            {
                GameObject g = content.transform.GetChild(i).gameObject;
                Destroy(g);
            }
            btn.interactable = false;
            // For example, page 2 with max 20 covers indices 20 to 39. Indices at or past
            // results.Count are skipped, so a last page may hold fewer rows.
            for (int k = (index - 1) * max; k < index * max; k++)
            {
                if (k < results.Count)
                {
                    string[] item = results[k];
                    GameObject gob = Instantiate(itemPrefab);
                    BXHItem b = gob.GetComponent<BXHItem>();
                    // Even indices hide bg_transparent, which alternates row backgrounds across
                    // the page.
                    if (k % 2 == 0)
                    {
                        b.bg_transparent.SetActive(false);
                    }
                    b.lstText[0].text = Utility.Convert.ChangeTextToCurrentMoney(item[0]);
                    b.lstText[1].text = Utility.Convert.ChangeTextToCurrentMoney(item[1]);
                    b.lstText[2].text = Utility.Convert.ChangeTextToCurrentMoney(item[2]);
                    b.lstText[3].text = Utility.Convert.ChangeTextToCurrentMoney(item[3]);
                    b.lstText[4].text = Utility.Convert.ChangeTextToCurrentMoney(item[4]);
                    gob.transform.SetParent(content.transform);
                    gob.transform.localScale = new Vector3(1, 1, 1);
                }
            }
            // Re-enables the button of the page being left. At the start currentPage is -1, so
            // nothing is re-enabled.
            if (currentPage > 0)
            {
                btns[currentPage - 1].interactable = true;
            }
            currentPage = index;
        }
    }
}

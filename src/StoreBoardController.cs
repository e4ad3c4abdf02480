/*
 * Opens the store menu on one of four tabs, and shows the pay-way toggles only once level 0 of
 * season 1 is unlocked. Each Show method turns on exactly one of the first four toggles, so
 * toggles needs at least four entries.
 */
using UnityEngine;
using UI;
using System;
public class StoreBoardController : MonoBehaviour {

    public static StoreBoardController instance;
    public UIToggle[] toggles;
    public UIToggle[] payToggles;
    public Action<PayWay> changePayWay;

    public void Init()
    {

        instance = this;
    }

    void OnEnable()
    {
        UI.DynamicSpreeController.instance.ShowSpreeByPointIndex((int)SpreePointIndex.DiscountCoin, 0);
        
        // Season 1 and level 0 are indexes into the saved season data; while that level is locked,
        // both pay toggles stay hidden.
        if (UserAllInfo.allInfo.seasonDatas[1].levelDatas[0].isLock)
        {
            payToggles[0].gameObject.SetActive(false);
            payToggles[1].gameObject.SetActive(false);

        }
        else
        {
            payToggles[0].gameObject.SetActive(true);
            payToggles[1].gameObject.SetActive(true);
        }

        
    }

    void Start()
    {
        // The first pay toggle starts selected.
        payToggles[0].value = true;
        payToggles[1].value = false;

    }



    private void ShowStore()
    {
        MenuRootController.instance.ShowMenu(MenuType.STORE);
    }

    /// <summary>
    /// Tab indexes used by these methods: 0 diamonds, 1 gold for money, 2 gold, 3 sprees.
    /// </summary>
    public void ShowGold()
    {
        ShowStore();
        toggles[0].value = false;
        toggles[1].value = false;
        toggles[2].value = true;
        toggles[3].value = false;
    }

    public void ShowGoldByMoney()
    {
        ShowStore();
        toggles[0].value = false;
        toggles[1].value = true;
        toggles[2].value = false;
        toggles[3].value = false;
    }

    public void ShowDiamond()
    {
        ShowStore();
        toggles[0].value = true;
        toggles[1].value = false;
        toggles[2].value = false;
        toggles[3].value = false;
    }

    public void ShowSpree()
    {
        ShowStore();
        toggles[0].value = false;
        toggles[1].value = false;
        toggles[2].value = false;
        toggles[3].value = true;
    }
	
	
}

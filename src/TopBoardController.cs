/*
 * Runs the top bar: it shows the widgets that fit the current menu and keeps the gold, diamond and
 * star labels in step with GameData. OnEnable picks the widgets and reloads gold and diamonds from
 * saved data. Update then compares each cached count with GameData every frame. Gold and diamond
 * changes are animated by an iTween value tween that calls UpdateGoldText or UpdateDiamondText by
 * name, while stars are written at once.
 */
using UnityEngine;

public class TopBoardController : MonoBehaviour
{
    public UILabel goldLabel;
    public UILabel diamondLabel;
    public UILabel starLabel;

    private float goldTime;
    private float diamondTime;
    /// <summary>
    /// Starting at -1 makes the first frame always differ from GameData, so the labels are filled
    /// on the first Update.
    /// </summary>
    private int goldCount = -1;
    private int diamondCount = -1;
    private int starCount = -1;

    public GameObject goBackButton;
    public GameObject goMotorInfo;
    public GameObject goTypeInfo;
    public GameObject goUserInfo;
    public GameObject goGold;
    public GameObject goDiamond;
    public GameObject goStar;

    void OnEnable()
    {
        UpdateInfo();
    }

    void Update()
    {
        UpdateGold();
        UpdateDiamond();
        UpdateStar();
    }

    private void SetAllDisable()
    {
        goBackButton.SetActive(false);
        goUserInfo.SetActive(false);
        goMotorInfo.SetActive(false);
        goTypeInfo.SetActive(false);
        goGold.SetActive(false);
        goDiamond.SetActive(false);
        goStar.SetActive(false);
    }

    private void UpdateInfo()
    {
        if (MenuRootController.instance == null)
        {
            return;
        }

        // Everything is hidden first, so each menu case only has to list what it shows.
        SetAllDisable();

        switch (MenuRootController.instance.currentType())
        {
            case MenuType.MAIN:
                goUserInfo.SetActive(true);
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
                break;
            case MenuType.GARAGE:
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
                goBackButton.SetActive(true);
                goMotorInfo.SetActive(true);
                break;
            // The motor view shows only the back button and the motor info, with no currency
            // widgets.
            case MenuType.MOTOR_VIEW:
                goBackButton.SetActive(true);
                goMotorInfo.SetActive(true);
                break;
            default:
                goBackButton.SetActive(true);
                goTypeInfo.SetActive(true);
                goGold.SetActive(true);
                goDiamond.SetActive(true);
                goStar.SetActive(true);
                break;
        }
        GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
        GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
    }

    private void UpdateGold()
    {
        if (goldCount != GameData.goldCount)
        {            
            // The cache is updated right away, so one tween starts per change; it runs from the
            // old cached value to the new one and ignores the time scale.
            iTween.ValueTo(gameObject, iTween.Hash("from", goldCount, "to", GameData.goldCount, "onupdate", "UpdateGoldText", "ignoretimescale", true));
            goldCount = GameData.goldCount;
        }
    }

    /// <summary>
    /// Called by name through the onupdate option, so its name must keep matching that string and
    /// the method must stay public.
    /// </summary>
    public void UpdateGoldText(int value)
    {
        goldLabel.text = value + "";
    }

    private void UpdateDiamond()
    {
        if (diamondCount != GameData.diamondCount)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", diamondCount, "to", GameData.diamondCount, "onupdate", "UpdateDiamondText", "ignoretimescale", true));
            diamondCount = GameData.diamondCount;
        }
    }

    public void UpdateDiamondText(int value)
    {
        diamondLabel.text = value + "";
    }

    private void UpdateStar()
    {
        if (starCount != GameData.allStarCount)
        {
            starCount = GameData.allStarCount;
            starLabel.text = starCount + "";
        }
    }

    public void EnterUserCenter()
    {
        MenuRootController.instance.ShowMenu(MenuType.USER_CENTER);
    }
}

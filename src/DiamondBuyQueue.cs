/*
 * Holds one pending diamond purchase and runs it after the player confirms. Each Add method first
 * clears everything with RemoveAll, so at most one flag and one target are set, together with the
 * diamond amount. ExecuteNext rechecks the saved diamond balance and, if it is enough, fills the
 * confirmation labels and opens the dialog. DoDiamondBuy then runs the stored target's buy method
 * and clears the state. Both methods check the flags in the same fixed order.
 */
using UnityEngine;
using XLocalization;
public class DiamondBuyQueue : MonoBehaviour
{
    /// <summary>
    /// Set by Init rather than in Awake, so Init must run before any other object uses instance.
    /// </summary>
    public static DiamondBuyQueue instance;
    public SeasonShowController seasonController;
    public UILabel countLabel;
    public UILabel infoLabel;

    private BuyMotorButton buyMotor;
    private WeaponSelectController buyWeapon;
    private UnLockSeasonButton buySeason;
    private UI.UnLockLevelButton buyLevel;
    private PropShowController buyProp;
    private BuyGoldButton buyGold;
    private UpdateUnitButton updateUnit;
    private UI.AllUpdateMotorButton allUpdateUnit;

    private bool isBuyMotor = false;
    private bool isBuyMissile = false;
    private bool isBuyCactus = false;
    private bool isBuySeason = false;
    private bool isBuyLevel = false;
    private bool isBuyGold = false;
    private bool isUpdateUnit = false;
    private bool isAllUpdateUnit = false;
    private bool isBuyProp = false;

    /// <summary>
    /// Zero means nothing is pending, and ExecuteNext then does nothing.
    /// </summary>
    private int needDiamondCount = 0;

    public void Init()
    {
        instance = this;
    }

    /// <summary>
    /// Stores no target: ExecuteNext shows the prop-shortage dialog for it, and DoDiamondBuy only
    /// clears it.
    /// </summary>
    public void AddBuyProp(int needCount)
    {
        RemoveAll();

        isBuyProp = true;

        needDiamondCount = needCount;  
    }

    public void AddBuyMotor(int needCount, BuyMotorButton buyMotor)
    {
        RemoveAll();

        isBuyMotor = true;

        needDiamondCount = needCount;

        this.buyMotor = buyMotor;
    }

    /// <summary>
    /// Missile purchases are kept in buyProp and run through PropShowController.BuyProp.
    /// </summary>
    public void AddBuyMissile(int needCount, PropShowController buyProp)
    {
        RemoveAll();

        isBuyMissile = true;

        needDiamondCount = needCount;

        this.buyProp = buyProp;
    }

    public void AddBuyCactus(int needCount, WeaponSelectController buyWeapon)
    {
        RemoveAll();

        isBuyCactus = true;

        needDiamondCount = needCount;

        this.buyWeapon = buyWeapon;
    }

    public void AddBuySeason(int needCount, UnLockSeasonButton buySeason)
    {
        RemoveAll();

        isBuySeason = true;

        needDiamondCount = needCount;

        this.buySeason = buySeason;
    }

    public void AddBuyLevel(int needCount, UI.UnLockLevelButton buyLevel)
    {
        RemoveAll();

        isBuyLevel = true;

        needDiamondCount = needCount;

        this.buyLevel = buyLevel;
    }

    public void AddBuyGold(int needCount, BuyGoldButton buyGold)
    {
        RemoveAll();

        isBuyGold = true;

        needDiamondCount = needCount;

        this.buyGold = buyGold;
    }

    public void AddUpdateUnit(int needCount, UpdateUnitButton updateUnit)
    {
        RemoveAll();

        isUpdateUnit = true;

        needDiamondCount = needCount;

        this.updateUnit = updateUnit;
    }

    public void AddAllUpdateUnit(int needCount, UI.AllUpdateMotorButton allUpdateUnit)
    {
        RemoveAll();

        isAllUpdateUnit = true;

        needDiamondCount = needCount;

        this.allUpdateUnit = allUpdateUnit;
    }

    /// <summary>
    /// Clears every flag, every target and the amount. It is called at the start of each Add method
    /// and at the end of DoDiamondBuy.
    /// </summary>
    public void RemoveAll()
    {
        isBuyMotor = false;
        isBuyMissile = false;
        isBuyCactus = false;
        isBuySeason = false;
        isBuyLevel = false;
        isBuyGold = false;
        isUpdateUnit = false;
        isAllUpdateUnit = false;
        isBuyProp = false;

        buyMotor = null;
        buyProp = null;
        buySeason = null;
        buyLevel = null;
        buyWeapon = null;
        buyGold = null;
        updateUnit = null;
        allUpdateUnit = null;

        needDiamondCount = 0;
    }

    public void ExecuteNext()
    {
        if (needDiamondCount > 0)
        {
            // Reloads the saved balance (20 when none is stored). With fewer diamonds than needed,
            // no text is set and no dialog opens.
            GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
            if (GameData.diamondCount >= needDiamondCount)
            {
                countLabel.text = needDiamondCount + "";
                if (isBuyMotor)
                {
                    // The label and the motor-view flag are set either way, but the confirmation
                    // opens only when the selected motor is still locked.
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE") + (string)MotorShowController.instance.SelectedMotor().motorName + "”？";
                    GameData.isFromMotorView = true;
                    if (MotorShowController.instance.SelectedMotor().isLock)
                    {
                        DialogRootController.instance.ShowDialog(DialogType.Confirm);
                    }
                }
                else if (isBuyMissile)
                {
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_1");
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isBuyCactus)
                {
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_2");
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isBuySeason)
                {
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_3") + (string)seasonController.SelectedSeason().seasonName + "”？";
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isBuyLevel)
                {
                    // Reads the level name from the stored button, so AddBuyLevel must have been
                    // given a non-null button.
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_4") + buyLevel.levelInfo.labLevelName.text + "”？";
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isBuyGold)
                {
                    // Shows how much gold the player receives: with payCost.Value 5 and
                    // handselCost.Value 100, the text shows 5 * 80 + 100 = 500.
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_5") + (buyGold.payCost.Value * CostInfo.DiamondToGold + buyGold.handselCost.Value) + Translator.Localize("DIAMONDBUYQUEUE_6");
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isUpdateUnit)
                {
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_7");
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isAllUpdateUnit)
                {
                    infoLabel.text = Translator.Localize("DIAMONDBUYQUEUE_8");
                    DialogRootController.instance.ShowDialog(DialogType.Confirm);
                }
                else if (isBuyProp)
                {
                    // Props open their own dialog and leave the labels unchanged.
                    DialogRootController.instance.ShowDialog(DialogType.PropDeficiency);
                }
            }
        }
    }

    public void DoDiamondBuy()
    {
        // A null target is skipped, but RemoveAll below still clears the state, so a second call
        // does nothing.
        if (isBuyMotor)
        {
            if (buyMotor != null)
            {
                buyMotor.BuyMotor();
            }
        }
        else if (isBuyMissile)
        {
            if (buyProp != null)
            {
                buyProp.BuyProp();
            }
        }
        else if (isBuyCactus)
        {
            if (buyWeapon != null)
            {
                buyWeapon.BuySelectedWeapon();
            }
        }
        else if (isBuySeason)
        {
            if (buySeason != null)
            {
                buySeason.UnLockSeason();
            }
        }
        else if (isBuyLevel)
        {
            if (buyLevel != null)
            {
                buyLevel.OnClick();
            }
        }
        else if (isBuyGold)
        {
            if (buyGold != null)
            {
                buyGold.BuyGold();
            }
        }
        else if (isUpdateUnit)
        {
            if (updateUnit != null)
            {
                updateUnit.UpdateUnit();
            }
        }
        else if (isAllUpdateUnit)
        {
            if (allUpdateUnit != null)
            {
                allUpdateUnit.OnClick();
            }
        }
        RemoveAll();
    }
}

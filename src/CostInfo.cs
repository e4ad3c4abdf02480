/*
 * Describes one price, meaning which currency it uses (CostType) and how much, and carries out the
 * purchase. Cash prices come from a string split on '#' into one figure per pay way, while gold,
 * diamond and lottery prices use the plain value. Cost checks the balance or starts billing. It
 * reports success through the stored callback or, without one, by broadcasting CostSuccess to the
 * receiver. It never deducts anything itself, so the callback must do that. UpdateIcon and
 * UpdateLabel draw the price, GetHandsel grants the amount as a gift, and ShowSuccess confirms
 * cash purchases.
 */
using UnityEngine;
using System;

[Serializable]
public class CostInfo
{
	

	public CostType type;
	public int value;
	public string moneyValue;
	/// <summary>
	/// Each Cost call overwrites this, including with null; CostSuccess calls it instead of
	/// broadcasting whenever it is set.
	/// </summary>
	private System.Action<bool> _onDone;
	[HideInInspector]
	public int value1=0;
	[HideInInspector]
	public int value2=0;
    public string payCode;
    //兑换比例
    public static int YuanToDiamond = 10;
    public static int YuanToGold = 1250;
    /// <summary>
    /// Used for diamond-for-gold offers: 5 diamonds give 5 * 80 = 400 gold before any bonus.
    /// </summary>
    public static int DiamondToGold = 80;

    /// <summary>
    /// For Yuan and MonthCard costs the price comes from moneyValue "a#b": a is used for PayWay.OTHER
    /// and b for other pay ways. For example, "99#1500" gives 99 or 1500. Other types return value.
    /// </summary>
    public int Value
    {
        get
        {
            if (type == CostType.Yuan || type == CostType.MonthCard)
            {
                if (string.IsNullOrEmpty(moneyValue))
                {
                    return 0;
                }
                if (UserAllInfo.allInfo.payWay == PayWay.OTHER)
                {
                    // For a string without '#', value1 stays 0, so every read splits moneyValue
                    // again and falls back to value; for example SetValue("300") makes Value
                    // return 300. int.Parse throws if either part is not a whole number.
                    if (value1 == 0)
                    {
                        string[] values = moneyValue.Split('#');
                        // A string with no '#' is the plain value that SetValue stored.
                        if (values.Length != 2)
                        {
                            return value;
                        }
                        value1 = int.Parse(values[0]);
                        value2 = int.Parse(values[1]);
                    }
                    return value1;
                }
                else
                {
                    if (value1 == 0)
                    {
                        string[] values = moneyValue.Split('#');
                        if (values.Length != 2)
                        {
                            return value;
                        }
                        value1 = int.Parse(values[0]);
                        value2 = int.Parse(values[1]);
                    }
                    return value2;
                }

            }
            return value;
        }
    }
    //设置现金价值
    public void SetValue(string valueStr)
    {
        moneyValue = valueStr;
        string[] values = moneyValue.Split('#');
        // Split always returns at least one element, so any string that does not split into
        // exactly two parts, including one with two or more '#', ends here.
        if (values.Length == 0 || values.Length != 2)
        {
            // Clearing the parsed parts makes Value fall back to value, which TryParse below sets
            // to 0 when valueStr is not a number.
            value1 = 0;
            value2 = 0;
            // A price with no '#' is a plain value, such as a diamond price.
            int.TryParse(valueStr, out value);
            return;
        }
        value1 = int.Parse(values[0]);
        value2 = int.Parse(values[1]);
    }

    public void UpdateIcon(GameObject[] costIcons)
    {
        // Turns on only the icon whose index equals the numeric CostType, so costIcons must follow
        // the enum's order.
        for (int i = 0; i < costIcons.Length; i++)
        {
            if (i == (int)type)
            {
                costIcons[i].SetActive(true);
            }
            else
            {
                costIcons[i].SetActive(false);
            }
        }
    }

    public void UpdateIcon(UISprite costIcon)
    {
        costIcon.spriteName = UI.UIInfo.GetCostIconName(type);
    }

    public void UpdateLabel(UILabel costLabel)
    {
        // A zero price shows this fixed text instead of a figure.
        if (Value == 0)
        {
            costLabel.text = "0.10";
        }
        else if (type == CostType.Yuan || type == CostType.MonthCard)
        {

            // A price string from the billing side wins; the text built below is only used when
            // that string is null or empty.
            string price = BillingManager.DoGetPrice(payCode);
            if (string.IsNullOrEmpty(price))
            {
                if (UserAllInfo.allInfo.payWay == PayWay.OTHER)
                {
                    // Value is in hundredths here, so 199 shows as 1.99.
                    price = "[ffff00]$[-] " + (this.Value * 1.0f / 100).ToString("f2");
                }
                else
                {
                    // Integer division drops the last two digits, so 150050 shows as 1500.
                    price = "[ffff00]IDR[-] " + (this.Value / 100).ToString() + "";
                }
            }
            costLabel.text = price + ((type == CostType.Yuan || type == CostType.MonthCard) ? "" : "");
        }
        else
        {
            // Non-cash costs show the raw value field rather than Value.
            costLabel.text = value + ("");
        }
    }
    /// <summary>
    /// Grants the amount as a reward by setting the balance to the current one plus Value; cash,
    /// month-card and lottery types grant nothing.
    /// </summary>
    public void GetHandsel()
    {
        switch (type)
        {//读取游戏当前金币数
            case CostType.Gold:
                // Reloads the saved gold count first (500 when none is stored), so the new total
                // builds on the stored balance.
                GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                Interface.GoldChange(GameData.goldCount + Value, false, (ondone) => { });
                break;
            case CostType.Diamond:
                Interface.DiamondChange(UserAllInfo.allInfo.diamond + Value, false, (ondone) => { });
                break;
            case CostType.Yuan:
            case CostType.MonthCard:
            case CostType.Lottery:
                break;
        }
    }
    private GameObject receiver = null;

    public void setReceiver(GameObject receiver)
    {
        this.receiver = receiver;
    }

    /// <summary>
    /// Checks or charges for this cost. The receiver and callback are stored first because
    /// CostSuccess, whether reached here or later, uses them.
    /// </summary>
    public void Cost(GameObject receiver, System.Action<bool> onDone = null)
    {


        this.receiver = receiver;
        this._onDone = onDone;
        switch (type)
        {//读取游戏当前金币数
            case CostType.Gold:
                GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                // An equal balance is enough: 500 gold covers a cost of 500, while 300 gold
                // against 500 sets a shortfall of 200 for the dialog.
                if (GameData.goldCount >= Value)
                {
                    CostSuccess();
                    break;
                }
                else
                {
                    UI.GoldDeficiencyDialog.ShortGold = Value - GameData.goldCount;
                    DialogRootController.instance.ShowDialog(DialogType.GoldDeficiencyByMoney);
                    break;
                }

            case CostType.Diamond:
            // Lottery costs are paid from the diamond balance, reloaded from saved data with 20 as
            // the default.
            case CostType.Lottery:
                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                Debug.LogError("1 : "+GameData.diamondCount+"  2: "+Value);
                if (GameData.diamondCount >= Value)
                {
                    CostSuccess();
                }
                else
                {
                    UI.DiamondDeficiencyDialog.ShortDiamond = Value - GameData.diamondCount;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                }
                break;

            case CostType.Yuan:
                BillingManager.instance.DoBilling(this, UserAllInfo.allInfo.payWay, UserAllInfo.allInfo.UnlockSession());
                break;
            case CostType.MonthCard:
                // Month cards need a connection and availability; if either check fails, a dialog
                // is shown and the method returns without billing.
                if (!Interface.isNetworkConnected())
                {
                    DialogRootController.instance.ShowDialog(DialogType.NoConnection);
                    return;
                }
                else if (!UserAllInfo.allInfo.isMonthAvailable)
                {
                    DialogRootController.instance.ShowDialog(DialogType.RevicedMonth);
                    return;
                }
                else
                {
                    BillingManager.instance.DoMonthBilling(false);
                    break;
                }
        }

    }

    public void CostSuccess()
    {
        // The callback is preferred. Otherwise BroadcastMessage calls CostSuccess on the receiver
        // and all its children, so the receiver must have been set by Cost or setReceiver.
        if (_onDone != null)
        {
            _onDone(true);
        }
        else
        {
            receiver.BroadcastMessage("CostSuccess");
        }
    }
    public void ShowSuccess()
    {
        // Only cash and month-card purchases show the success dialog.
        switch (type)
        {
            case CostType.Yuan:
            case CostType.MonthCard:
                DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
                break;
            default:
                break;
        }
    }
}

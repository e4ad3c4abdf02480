/*
 * Sells gold for diamonds. The amount shown is the diamonds paid, converted by
 * CostInfo.DiamondToGold, plus a bonus. After a successful cost, the new balances are sent through
 * Interface and recorded as events.
 */
using UnityEngine;
using XLocalization;

public class BuyGoldButton : MonoBehaviour {
	public UILabel 	buyCountLabel;
	public CostInfo handselCost;
	public UILabel 	handselCountLabel;
	public CostInfo payCost;
	public UILabel 	payCountLabel;
	void Start()
	{
		// For example, paying 10 at a rate of 100 with a handsel of 50 shows x1050.
		buyCountLabel.text = "x" + (payCost.Value * CostInfo.DiamondToGold + handselCost.Value);
		payCountLabel.text = payCost.Value + "" ;
	}

	
	public void BuyGold()
	{
		DiamondBuyQueue.instance.AddBuyGold(payCost.Value, this);
		payCost.Cost(gameObject, (buyGold) => { CostSuccess(); });
	}
	
	public void CostSuccess()
	{
		// The new totals are built from the stored balances read here: diamonds minus the price,
		// and gold plus the converted amount and the bonus.
		GameData.goldCount 		= CommonUtil.GetDataInt("GoldCount",500);
		GameData.diamondCount 	= CommonUtil.GetDataInt("DiamondCount",20);
		
		Interface.DiamondBuyGold( GameData.diamondCount - payCost.Value , GameData.goldCount + payCost.Value * CostInfo.DiamondToGold + handselCost.Value , (bool ondone)=>
		{
			SoundManager.instance.PlayBuySuccess();
		});
		
		UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostDiamond,payCost.Value);
		UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpExchangeGold,payCost.Value * CostInfo.DiamondToGold + handselCost.Value);
		
		TalkingDataAnalytics.CurrencyReward(handselCost.Value, true, Translator.Localize("BUYGOLDBUTTON"));
	}
}

/*
 * Shop entry for one prop. Start fills in the description and cost once, and OnEnable refreshes
 * the owned count and the button text. BuyProp either claims a free copy or checks a diamond or
 * gold balance read from saved data, then asks Interface to record the new count and remaining
 * balance. When that call completes, CostSuccess logs the purchase and refreshes the entry. Buying
 * a Coin prop also rolls a new random prop.
 */
using UnityEngine;
using UI;

public class PropShowController : MonoBehaviour
{
	public PropData propData;
	public GameObject numTag;
	public UILabel numLabel;

	public UILabel costLabel;
	public UISprite costIcon;

	public UILabel descriptionLabel;

	public UILabel labBuyBtn;

	#region Mono Behaviour Methods

	void Start()
	{
		SetInfo();
	}

	/// <summary>
	/// On first activation Unity calls OnEnable before Start, so UpdateInfo runs once here and
	/// again inside SetInfo.
	/// </summary>
	void OnEnable()
	{
		UpdateInfo();
	}
	
	#endregion
	
	#region Private Methods

	private void SetInfo()
	{
		propData.LoadData();

		descriptionLabel.text = UIInfo.GetPropDescription(propData.propInfo);
		propData.buyCost.UpdateIcon(costIcon);
		propData.buyCost.UpdateLabel(costLabel);

		UpdateInfo();
	}

	private void UpdateInfo()
	{
		propData.LoadData();

		ShowNum();

		// Free props show a different localized button label from paid ones.
		if (propData.isFree)
		{
			labBuyBtn.text = XLocalization.Translator.Localize("LOTTERYSTARTBUTTON");
		}
		else
		{
			labBuyBtn.text = XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_5");
		}
	}

	private void ShowNum()
	{
		// Coin props hide the count badge, since CostSuccess uses them up as soon as they are
		// bought.
		if (propData.propInfo.type == PropType.Coin)
		{
			numTag.SetActive(false);
		}
		else
		{
			numTag.SetActive(true);
			numLabel.text = propData.propCount.ToString();
		}
	}

	public void BuyProp()
	{
		// A free claim sends the owned count plus one.
		if (propData.isFree)
		{
			Interface.PropFree(propData.propIndex, false, propData.propCount + 1,
			                   (ondone) => 
			                   {
				CostSuccess();	
			});
		}
		else
		{
			if (propData.buyCost.type == CostType.Diamond)
			{
				// The balance is read again from saved data, with 20 as the default, before
				// comparing. With 50 diamonds and a cost of 30, the call sends count+1 and a
				// remaining 20. With 10 diamonds, ShortDiamond becomes 20 and the deficiency
				// dialog opens.
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
				if (GameData.diamondCount >= propData.buyCost.Value)
				{
					Interface.DiamondBuyProp(propData.propIndex, 
					                         propData.propCount + 1,
					                         GameData.diamondCount - propData.buyCost.Value, 
					                         (ondone) =>
					                         {
						CostSuccess();	
					});
					// The spend event is recorded right after the request is sent, without waiting
					// for its callback.
					UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostDiamond, propData.buyCost.Value);
				}
				else
				{
					DiamondDeficiencyDialog.ShortDiamond = propData.buyCost.Value - GameData.diamondCount;
					DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
				}
			}
			
			if (propData.buyCost.type == CostType.Gold)
			{
				// Gold follows the same path as diamonds, with 500 as the default stored balance.
				GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
				if (GameData.goldCount >= propData.buyCost.Value)
				{
					Interface.GoldBuyProp(propData.propIndex, 
					                      propData.propCount + 1,
					                      GameData.goldCount - propData.buyCost.Value,
					                      (ondone) =>
					                      {
						CostSuccess();	
					});
					UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostGold, propData.buyCost.Value);
				}
				else
				{
					GoldDeficiencyDialog.ShortGold = propData.buyCost.Value - GameData.goldCount;
					DialogRootController.instance.ShowDialog(DialogType.GoldDeficiencyByMoney);
				}
			}		
		}
	}
	
	public void CostSuccess()
	{
		TalkingDataAnalytics.ItemPurchase(propData.propInfo.type, 1, propData.buyCost);
		// A Coin purchase is logged as used at once and replaced by a newly rolled random prop.
		if (propData.propInfo.type == PropType.Coin)
		{
			TalkingDataAnalytics.ItemUse(propData.propInfo.type);
			RandomProp.instance.GetRandomProp();
		}
		UpdateInfo();	
	}
	
	#endregion
}

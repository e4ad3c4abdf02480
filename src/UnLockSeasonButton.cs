/*
 * Unlocks the season selected in seasonController, together with its first level, by paying
 * season.unLockCost. Diamond prices are queued with DiamondBuyQueue before payment. In the Cost
 * callback the displayed balance drops and the queue is cleared. The unlock is then written to
 * both UserAllInfo.allInfo and GameData and saved through CommonUtil.SetDataBool.
 */
using UnityEngine;

/// <summary>
/// Buys the shown season: with it, its first level opens.
/// </summary>
public class UnLockSeasonButton : MonoBehaviour
{
	public SeasonShowController seasonController;

	void OnClick()
	{
		UnLockSeason();
	}

	public void UnLockSeason()
	{
		SeasonData season = seasonController.SelectedSeason();
		if (!season.isLock)
		{
			return;
		}
		if (season.unLockCost.type == CostType.Diamond)
		{
			DiamondBuyQueue.instance.AddBuySeason(season.unLockCost.Value, this);
		}
		season.unLockCost.Cost(gameObject, (success) =>
		{
			if (season.unLockCost.type == CostType.Diamond)
			{
				Interface.DiamondChange(GameData.diamondCount - season.unLockCost.Value, false);
			}
			else if (season.unLockCost.type == CostType.Gold)
			{
				Interface.GoldChange(GameData.goldCount - season.unLockCost.Value, false);
			}
			DiamondBuyQueue.instance.RemoveAll();
			int i = season.seasonIndex;
			// Both copies are changed at the same seasonIndex, so the two season lists must keep
			// one order.
			UserAllInfo.allInfo.seasonDatas[i].isLock = GameData.seasonDatas[i].isLock = false;
			CommonUtil.SetDataBool("Season" + i + "Lock", false);
			UserAllInfo.allInfo.seasonDatas[i].levelDatas[0].isLock = GameData.seasonDatas[i].levelDatas[0].isLock = false;
			// The key joins its parts with no separator: season 2 gives Season2Level0Lock.
			CommonUtil.SetDataBool("Season" + i + "Level" + 0 + "Lock", false);
			TalkingDataAnalytics.ItemPurchase((string)season.seasonName, 1, season.unLockCost);
			season.unLockCost.ShowSuccess();
			SoundManager.instance.PlayBuySuccess();
		});
	}
}

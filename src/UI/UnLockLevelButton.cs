/*
 * Unlocks GameData.selectedLevel by paying unLockCost, then refreshes levelInfo. Diamond prices
 * are registered with DiamondBuyQueue before payment. Once the Cost callback runs, the shown
 * balance is lowered by the price, the queue is emptied, PlayExeMessage unlocks the level and the
 * purchase sound plays.
 */
using UnityEngine;

namespace UI
{
	/// <summary>
	/// Buys the selected level on the level info screen, when it is still locked.
	/// </summary>
	public class UnLockLevelButton : MonoBehaviour
	{
		public LevelInfo levelInfo;
		public CostInfo unLockCost;

		public void OnClick()
		{
			LevelData level = GameData.selectedLevel;
			if (level == null || !level.isLock)
			{
				return;
			}
			if (unLockCost.type == CostType.Diamond)
			{
				DiamondBuyQueue.instance.AddBuyLevel(unLockCost.Value, this);
			}
			unLockCost.Cost(gameObject, (success) =>
			{
				if (unLockCost.type == CostType.Diamond)
				{
					Interface.DiamondChange(GameData.diamondCount - unLockCost.Value, false);
				}
				else if (unLockCost.type == CostType.Gold)
				{
					Interface.GoldChange(GameData.goldCount - unLockCost.Value, false);
				}
				DiamondBuyQueue.instance.RemoveAll();
				PlayExeMessage.UnLockLevel(level);
				SoundManager.instance.PlayBuySuccess();
				levelInfo.UpdateInfo();
			});
		}
	}
}

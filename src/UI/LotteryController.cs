using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// Takes a draw's price, grants what it drew and opens the results; the time of the last draw
	/// of each kind is kept for the lottery button's free-draw mark.
	/// </summary>
	public class LotteryController : MonoBehaviour
	{
		public static LotteryController instance;

		public List<LotteryAwardData> lotteryAwardDatas = new List<LotteryAwardData>();

		void Awake()
		{
			instance = this;
		}

		public void CalculatAward(CostInfo cost)
		{
			long now = UIInfo.ConvertDateTimeLong(DateTime.Now);
			if (cost.type == CostType.Gold)
			{
				Interface.GoldChange(CommonUtil.GetDataInt("GoldCount", 500) - cost.Value, false);
				EventController.instance.CollectDataByType(EventContentType.AddUpCostGold, cost.Value);
				UserAllInfo.allInfo.lastGoldLotteryTime = now;
				CommonUtil.SetDataLong("LastGoldLotteryTime", now);
			}
			else
			{
				Interface.DiamondChange(CommonUtil.GetDataInt("DiamondCount", 20) - cost.Value, false);
				EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, cost.Value);
				UserAllInfo.allInfo.lastDiamondLotteryTime = now;
				CommonUtil.SetDataLong("LastDiamondLotteryTime", now);
			}
			foreach (LotteryAwardData award in lotteryAwardDatas)
			{
				CommonUtil.setLocalRewardByType(RewardType(award.awardType), award.count);
			}
			Interface.GoldChange(GameData.goldCount, false);
			DialogRootController.instance.ShowDialog(DialogType.LotteryAward);
		}

		/// <summary>
		/// The reward type of CommonUtil.setLocalRewardByType for a lottery award.
		/// </summary>
		private static int RewardType(LotteryAwardType type)
		{
			switch (type)
			{
				case LotteryAwardType.Coin: return 0;
				case LotteryAwardType.Diamond: return 1;
				case LotteryAwardType.Missile: return 2;
				case LotteryAwardType.StartSprint: return 3;
				case LotteryAwardType.Reserve_Doubled: return 4;
				case LotteryAwardType.Shield: return 5;
				case LotteryAwardType.RevivalSprint: return 6;
				case LotteryAwardType.Performance: return 7;
				case LotteryAwardType.Weapon_Cactus: return 8;
				case LotteryAwardType.Weapon_Chain: return 9;
				case LotteryAwardType.Weapon_Bat: return 10;
				case LotteryAwardType.Motor: return 11;
				default: return 13;
			}
		}
	}
}

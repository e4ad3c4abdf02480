using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// Pays for a draw, grants what it drew and opens the results. A single draw is free once the
	/// server's free hours have passed since the last one of its kind.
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
			bool isGold = cost.type == CostType.Gold;
			if (!IsFree(isGold) || lotteryAwardDatas.Count != 1)
			{
				if (isGold)
				{
					Interface.GoldChange(CommonUtil.GetDataInt("GoldCount", 500) - cost.Value, false);
					EventController.instance.CollectDataByType(EventContentType.AddUpCostGold, cost.Value);
				}
				else
				{
					Interface.DiamondChange(CommonUtil.GetDataInt("DiamondCount", 20) - cost.Value, false);
					EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, cost.Value);
				}
			}
			if (lotteryAwardDatas.Count == 1)
			{
				long now = UIInfo.ConvertDateTimeLong(DateTime.Now);
				if (isGold)
				{
					UserAllInfo.allInfo.lastGoldLotteryTime = now;
					CommonUtil.SetDataLong("LastGoldLotteryTime", now);
				}
				else
				{
					UserAllInfo.allInfo.lastDiamondLotteryTime = now;
					CommonUtil.SetDataLong("LastDiamondLotteryTime", now);
				}
			}
			foreach (LotteryAwardData award in lotteryAwardDatas)
			{
				CommonUtil.setLocalRewardByType(RewardType(award.awardType), award.count);
			}
			Interface.GoldChange(GameData.goldCount, false);
			DialogRootController.instance.ShowDialog(DialogType.LotteryAward);
		}

		/// <summary>
		/// Whether the next single draw of that kind is free.
		/// </summary>
		public bool IsFree(bool isGold)
		{
			long last = isGold ? UserAllInfo.allInfo.lastGoldLotteryTime : UserAllInfo.allInfo.lastDiamondLotteryTime;
			float hours = isGold ? FunctionSwitchController.instance.FreeGoldLotteryTime : FunctionSwitchController.instance.FreeDiamondLotteryTime;
			return last <= 0 || (DateTime.Now - UIInfo.GetTime(last)).TotalSeconds >= hours * 3600f;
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

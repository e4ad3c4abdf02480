/*
 * Fills one award slot's icon and label from the entry at AwardId in LotteryController's award
 * list. AwardId must be set first and must lie within that list.
 */
using UnityEngine;

namespace UI
{
	public class LotteryAwardDataController : MonoBehaviour
	{
		[HideInInspector]
		public int AwardId;
		public UISprite Icon;
		public UILabel Label;
		
		/// <summary>
		/// Returns the motor id for a motor award and -1 otherwise, so callers treat any value of 0
		/// or more as a motor.
		/// </summary>
		public int GetAwardDetailById()
		{
			LotteryAwardData data = (LotteryAwardData)LotteryController.instance.lotteryAwardDatas[AwardId];
			
			if(data.awardType == LotteryAwardType.Motor)
			{
				Icon.spriteName = UIInfo.GetMotorIconName (data.count);
				Label.text = CommonUtil.GetMotorNameByMotorId(data.count);
				
				return data.count;
			}
			
			// Other awards show their type's sprite and a label such as "name x 3".
			Icon.spriteName = UIInfo.GetPropWeaponSpriteNameByLotteryType(data.awardType);
			Label.text = UIInfo.GetPropWeaponLabelByLotteryType(data.awardType) + " x " + data.count;
			
			return -1;
		}
	}
}

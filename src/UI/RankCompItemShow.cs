/*
 * Fills one competition leaderboard row with rank, nickname, motor name and grade icon, and record
 * time.
 */
using UnityEngine;

namespace UI
{
	public class RankCompItemShow : MonoBehaviour 
	{
		public UILabel labRank;
		public UILabel labNickname;
		public UILabel labMotor;
		public UILabel labTime;
		public UISprite sprRank;
		public UISprite sprMotor;

		public UISprite sprBG;

		public void UpdateInfo(RankCompItem item)
		{
			if (item == null)
			{
				return;
			}

			// Rank 0 shows a localized label. Ranks below 9 leave the text empty while sprRank is
			// still set from the ranking. Higher ranks show the number.
			labRank.text = item.ranking == 0 ? XLocalization.Translator.Localize("UI_RANKCOMPITEMSHOW") : item.ranking < 9 ? string.Empty : item.ranking.ToString();
			sprRank.spriteName = UIInfo.GetRankSpriteName(item.ranking);
			labNickname.text = item.nickname;
			// The motor name and grade are looked up from the stored motor id.
			MotorData md = MotorShowController.instance.GetMotorDataFromBack(item.motorId);
			labMotor.text = (string)md.motorName;
			UIInfo.SetMotorGradeIcon(sprMotor, md.motorGrade);
			labTime.text = CommonUtil.GetFormatTime(item.recordTime);

			// sprBG may be absent. When it is present, the first eight places get the yellow
			// frame.
			if (sprBG != null)
			{
    			if(item.ranking < 9)
    			{
    			    sprBG.spriteName = "Frame_BG_Rank_Yellow";
    			}
    			else
    			{
    			    sprBG.spriteName = "Frame_BG_Rank_DarkBlue";
    			}
			}
		}
	}
}

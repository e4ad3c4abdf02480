/*
 * Fills one diamond leaderboard row with rank, nickname, level, count and head icon.
 */
using UnityEngine;

namespace UI
{
	public class RankDiamondItemShow : MonoBehaviour 
	{
		public UILabel labRank;
		public UILabel labNickname;
		public UILabel labLevel;
		public UILabel labCount;
		public UISprite sprIcon;
		public UISprite sprRank;

		public UISprite sprBG;

		public void UpdateInfo(RankDiamondItem item)
		{
			if (item == null)
			{
				return;
			}
			
			// Rank 0 shows a localized label. Ranks below 9 show no number, only sprRank. Higher
			// ranks show the number.
			labRank.text = item.ranking == 0 ? XLocalization.Translator.Localize("UI_RANKDIAMONDITEMSHOW") : item.ranking < 9 ? string.Empty : item.ranking.ToString();
			sprRank.spriteName = UIInfo.GetRankSpriteName(item.ranking);
			labNickname.text = item.nickname;
			// The level is shown with an "Lv." prefix, for example "Lv.12".
			labLevel.text = "Lv." + item.level;
			labCount.text = item.count.ToString();
			sprIcon.spriteName = UIInfo.GetHeadIconName(item.iconId);

			if (sprBG != null)
			{
    			// The first eight places get the yellow grain frame with brown text, and other
    			// places get dark blue with white text. Both branches set the colors, so a reused
    			// row never keeps the colors of its previous rank.
    			if(item.ranking < 9)
    			{
    				sprBG.spriteName = "Frame_BG_Rank_Grain_Yellow";
    				labNickname.color = new Color32(154, 66, 12, 255);
    				labCount.color = new Color32(154, 66, 12, 255);
    			}
    			else
    			{
    				sprBG.spriteName = "Frame_BG_Rank_DarkBlue";
    				labNickname.color = Color.white;
    				labCount.color = Color.white;
    			}
			}
		}
	}
}

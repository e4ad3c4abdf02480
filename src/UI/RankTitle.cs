/*
 * One leaderboard tab. Update shows the selected background when RankController.selectedID matches
 * this tab's board. A click shows the board in RankDialog and selects it, and the tab at index 0
 * clicks itself when its data is set.
 */
using UnityEngine;

namespace UI
{
	public class RankTitle : MonoBehaviour 
	{
		public UILabel labTitle;
		public GameObject goBG;
		public GameObject goSelectedBG;

		public RankDataBase _data;
		private int _index;
		
		/// <summary>
		/// Applies the stored data again. For the first tab this selects it once more.
		/// </summary>
		private void Start()
		{
			UpdateInfo(_data, _index);
		}

		/// <summary>
		/// Reads _data.rankId, so UpdateInfo must have been given data before the first frame.
		/// </summary>
		private void Update()
		{
			if (RankController.instance.selectedID == _data.rankId)
			{
				goBG.SetActive(false);
				goSelectedBG.SetActive(true);
			}
			else
			{
				goBG.SetActive(true);
				goSelectedBG.SetActive(false);
			}
		}

		public void UpdateInfo(RankDataBase data, int index)
		{
			if (data == null)
			{
				return;
			}

			_data = data;
			_index = index;
			labTitle.text = _data.rankName;

			// Auto-selecting index 0 makes the dialog open on the first board.
			if (index == 0)
			{
				OnClick();
			}
		}

		private void OnClick()
		{
		    SoundManager.instance.PlayButtonClickEffect();
			RankDialog.instance.SetInfo(_data);
			RankController.instance.selectedID = _data.rankId;
		}
	}
}

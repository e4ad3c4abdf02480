/*
 * Forwards a click to RankController.GetRankList, which fetches the list and opens the rank
 * dialog.
 */
using UnityEngine;

namespace UI
{
	public class RankButton : MonoBehaviour 
	{
		private void OnClick()
		{
			RankController.instance.GetRankList();
		}
	}
}

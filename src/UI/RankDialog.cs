/*
 * Rank dialog. On enable it builds one title tab per board in RankController.rankDatas, reusing
 * existing tabs and removing extra ones. SetInfo switches between the diamond panel and the
 * competition panel for the chosen board.
 */
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace UI
{
	public class RankDialog : MonoBehaviour 
	{
		public static RankDialog instance;
		
		public UIScrollBar barTitle;
		public UIBetterGrid grdTitle;
		public RankDiamondShow showDiamond;
		public RankCompShow showComp;

		private int tempIndex;

		private void Awake()
		{
			instance = this;
		}

		private void OnEnable()
		{
			InitTitle();
		}

		private void InitTitle()
		{
			GameObject go;
			RankTitle disp;
			// Tabs already present are reused in order. New tabs come from the "RankTitle"
			// resource.
			RankTitle[] disps = grdTitle.gameObject.GetComponentsInChildren<RankTitle>();
			tempIndex = 0;
			foreach (RankDataBase data in RankController.instance.rankDatas.Values)
			{
				if (disps != null && tempIndex < disps.Length)
				{
					disp = disps[tempIndex];
				}
				else
				{
					go = NGUITools.AddChild(grdTitle.gameObject, (GameObject)Resources.Load("RankTitle"));
					disp = go.GetComponent<RankTitle>();
				}
				
				// The position is passed along because the tab at index 0 selects itself, so the
				// first board is shown on open.
				disp.UpdateInfo(data, tempIndex);
				
				tempIndex++;
			}
			
			// Tabs beyond the number of boards are destroyed.
			if (disps != null && disps.Length > RankController.instance.GetRankCount())
			{
				for (int i = RankController.instance.GetRankCount(); i < disps.Length; i++)
				{
					Destroy(disps[i].gameObject);
				}
			}
			
			grdTitle.SortAlphabetically();
			barTitle.value = 0;
		}

		/// <summary>
		/// Types other than Diamond and Competition leave both panels unchanged.
		/// </summary>
		public void SetInfo(RankDataBase data)
		{
			switch(data.rankType)
			{
				case RankType.Diamond:
				showDiamond.gameObject.SetActive(true);
				showComp.gameObject.SetActive(false);
				showDiamond.SetInfo(data as RankDiamondData);
				break;
				case RankType.Competition:
				showDiamond.gameObject.SetActive(false);
				showComp.gameObject.SetActive(true);
				showComp.SetInfo(data as RankCompData);
				break;
			}
		}
	}
}

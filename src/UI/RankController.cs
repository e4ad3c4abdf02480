/*
 * Holds the leaderboards parsed from server JSON, keyed by rankId, together with selectedID, the
 * id of the board being shown. GetRankList checks the network, requests the list through
 * Interface, and opens the Rank dialog on success or the Timeout dialog on failure.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace UI
{
	public class RankController : MonoBehaviour 
	{
		public static RankController instance;

		public Dictionary<int, RankDataBase> rankDatas = new Dictionary<int, RankDataBase>();
		public int selectedID;

		private int tempIndex = -1;
		private RankType tempType;

		private void Awake()
		{
			instance = this;
		}

		/// <summary>
		/// Rebuilds the dictionary on every call. Each property name is a board id, and its "type"
		/// field chooses the data class. Boards of other types, and boards whose id is 0, are
		/// skipped.
		/// </summary>
		public void UpdateRankData(JObject data)
		{
			if (data == null)
			{
				return;
			}

			rankDatas = new Dictionary<int, RankDataBase>();
			foreach (JProperty pro in data.Properties())
			{
				int.TryParse(pro.Value["type"].ToString(), out tempIndex);
				tempType = (RankType)tempIndex;
				RankDataBase rd = null;
				switch (tempType)
				{
					case RankType.Diamond:
					rd = new RankDiamondData();
					break;
					case RankType.Competition:
					rd = new RankCompData();
					break;
				}

				if (rd != null)
				{
					// A property name that is not numeric parses to 0, so that board is left out.
					int.TryParse(pro.Name, out rd.rankId);
					rd.SetData(pro.Value);
					if (rd.rankId != 0)
					{
						rankDatas.Add(rd.rankId, rd);
					}
				}
			}
		}

		public int GetRankCount()
		{
			// Returns 0 when no dictionary exists.
			return rankDatas == null ? 0 : rankDatas.Count;
		}

        public void GetRankList()
        {
			if(!Interface.isNetworkConnected())
			{
		        DialogRootController.instance.ShowDialog(DialogType.NoConnection);
				return;
			}
			
        	Interface.GetRankList(true, (isSuccess) =>
        	{
                if (isSuccess)
                {
                    DialogRootController.instance.ShowDialog(DialogType.Rank);
                }
                else
                {
                    DialogRootController.instance.ShowDialog(DialogType.Timeout);
                }
        	});
        }
	}
}

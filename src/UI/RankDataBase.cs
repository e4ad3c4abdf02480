/*
 * Base for leaderboard data: id, display name and type. Subclasses fill these from JSON in
 * SetData.
 */
using UnityEngine;

using Newtonsoft.Json.Linq;

namespace UI
{
	public class RankDataBase
	{
		public int rankId;
		public string rankName;
		public RankType rankType;

		public virtual void SetData(JToken data)
		{
		}
	}
}

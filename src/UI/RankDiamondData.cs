/*
 * Parses one diamond leaderboard from JSON. "desc" becomes the name. The self row uses the local
 * nickname, a level derived from the user's experience and the user's icon, plus rank (k) and
 * count (t) from "user". Each element of "rank" supplies a nickname (n), icon (i), count (t) and
 * experience (e), which is turned into a level. Entries are stored under their 1-based position.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace UI
{
    public class RankDiamondData : RankDataBase 
    {
    	public RankDiamondItem selfInfo;
    	public Dictionary<int, RankDiamondItem> items;
    
    	public RankDiamondData()
    	{
    		rankType = RankType.Diamond;
    	}

    	public override void SetData (JToken data)
    	{
    		base.SetData (data);

    		// Null data sets rankId to 0, which makes RankController leave the board out.
    		if (data == null)
    		{
    			rankId = 0;
    			return;
    		}

    		rankName = data["desc"].ToString();
    		
    		selfInfo = new RankDiamondItem();
    		selfInfo.nickname = UIInfo.GetNickName();
    		selfInfo.level = UIInfo.GetUserLevelByExe(UserAllInfo.allInfo.exe);
    		selfInfo.iconId = UserAllInfo.allInfo.iconID;
            if (data["user"] != null)
            {
        		int.TryParse(data["user"]["k"].ToString(), out selfInfo.ranking);
        		int.TryParse(data["user"]["t"].ToString(), out selfInfo.count);
            }
            else
            {
                // Without a "user" block, the self row shows rank 0 and a count of 0.
                selfInfo.ranking = 0;
                selfInfo.count = 0;
            }

    		// Rankings follow array order, starting at 1.
    		int index = 1;
    		// exe is shared across entries. float.TryParse always assigns it, writing 0 on
    		// failure, so a bad value never takes the previous entry's experience.
    		float exe = 0;
    		items = new Dictionary<int, RankDiamondItem>();
            if (data["rank"] != null)
            {
        		foreach (JToken token in data["rank"])
        		{
        			RankDiamondItem item = new RankDiamondItem();
        			item.ranking = index;
        			item.nickname = token["n"].ToString();
        			int.TryParse(token["i"].ToString(), out item.iconId);
        			int.TryParse(token["t"].ToString(), out item.count);
        			float.TryParse(token["e"].ToString(), out exe);
        			item.level = UIInfo.GetUserLevelByExe(exe);

        			items.Add(index, item);

        			index++;
        		}
            }
    	}
    }
    
    public class RankDiamondItem
    {
    	public int ranking;
    	public string nickname;
    	public int level;
    	public int iconId;
    	public int count;
    }
}

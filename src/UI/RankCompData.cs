/*
 * Parses one competition leaderboard from JSON. "desc" becomes the name. "user" gives the player's
 * own rank (k), motor (m) and time (r), shown with the local nickname. Each element of "rank"
 * becomes an entry stored under its 1-based position.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace UI
{
    public class RankCompData : RankDataBase 
    {
    	public RankCompItem selfInfo;
    	public Dictionary<int, RankCompItem> items;
    
    	public RankCompData()
    	{
    		rankType = RankType.Competition;
    	}

    	public override void SetData (JToken data)
    	{
    		base.SetData (data);

    		// Null data sets rankId to 0, and RankController leaves boards with id 0 out of its
    		// list.
    		if (data == null)
    		{
    			rankId = 0;
    			return;
    		}

    		rankName = data["desc"].ToString();

    		selfInfo = new RankCompItem();
    		selfInfo.nickname = UIInfo.GetNickName();
            if (data["user"] != null)
            {
        		// TryParse writes 0 whenever a field does not parse.
        		int.TryParse(data["user"]["k"].ToString(), out selfInfo.ranking);
        		int.TryParse(data["user"]["m"].ToString(), out selfInfo.motorId);
        		float.TryParse(data["user"]["r"].ToString(), out selfInfo.recordTime);
            }
            else
            {
                // Without a "user" block, the self row shows rank 0, which the row display treats
                // as unranked.
                selfInfo.ranking = 0;
                selfInfo.motorId = 0;
                selfInfo.recordTime = 0;
            }

    		// Rankings come from array order rather than a field: the first element gets 1, the
    		// next 2, and so on.
    		int index = 1;
    		items = new Dictionary<int, RankCompItem>();
            if (data["rank"] != null)
            {
        		foreach (JToken token in data["rank"])
        		{
        			RankCompItem item = new RankCompItem();
        			item.ranking = index;
        			item.nickname = token["n"].ToString();
        			int.TryParse(token["m"].ToString(), out item.motorId);
        			float.TryParse(token["r"].ToString(), out item.recordTime);

        			items.Add(index, item);

        			index++;
        		}
            }
    	}
    }
    
    public class RankCompItem
    {
    	public int ranking;
    	public string nickname;
    	public int motorId;
    	public float recordTime;
    }
}

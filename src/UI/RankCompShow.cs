/*
 * Shows a competition leaderboard. It fills the self row and reuses the existing row objects under
 * the grid in order. It adds copies of the "RankCompItem" resource when there are more entries
 * than rows, and destroys rows left over. It then sorts the grid and scrolls back to the top.
 */
using UnityEngine;

namespace UI
{
    public class RankCompShow : MonoBehaviour 
    {
    	public RankCompItemShow selfItem;
    	public UIScrollBar barItem;
    	public UIBetterGrid grdItem;

    	public void SetInfo(RankCompData data)
    	{
    		if (data == null)
    		{
    			return;
    		}

    		selfItem.UpdateInfo(data.selfInfo);

    		GameObject go;
    		RankCompItemShow disp;
    		// The rows present before filling are collected once. Entries past that count get new
    		// rows.
    		RankCompItemShow[] disps = grdItem.gameObject.GetComponentsInChildren<RankCompItemShow>();
    		tempIndex = 0;
    		foreach (RankCompItem item in data.items.Values)
    		{
    			if (disps != null && tempIndex < disps.Length)
    			{
    				disp = disps[tempIndex];
    			}
    			else
    			{
    				go = NGUITools.AddChild(grdItem.gameObject, (GameObject)Resources.Load("RankCompItem"));
    				disp = go.GetComponent<RankCompItemShow>();
    			}

    			disp.UpdateInfo(item);

    			tempIndex++;
    		}

    		// Surplus rows are destroyed from the entry count onward. With 5 rows and 3 entries,
    		// rows 3 and 4 are removed.
    		if (disps != null && disps.Length > data.items.Count)
    		{
    			for (int i = data.items.Count; i < disps.Length; i++)
    			{
    				Destroy(disps[i].gameObject);
    			}
    		}

    		grdItem.SortAlphabetically();
    		barItem.value = 0;
    	}

    	/// <summary>
    	/// Counts the rows filled so far during SetInfo.
    	/// </summary>
    	private int tempIndex;
    }
}

/*
 * Shows a diamond leaderboard. It fills the self row, reuses the existing row objects in order and
 * adds copies of the "RankDiamondItem" resource for extra entries. It destroys leftover rows, then
 * sorts the grid and resets the scroll bar to the top.
 */
using UnityEngine;

namespace UI
{
    public class RankDiamondShow : MonoBehaviour 
    {
    	public RankDiamondItemShow selfItem;
    	public UIScrollBar barItem;
    	public UIBetterGrid grdItem;

    	public void SetInfo(RankDiamondData data)
    	{
    		if (data == null)
    		{
    			return;
    		}

    		selfItem.UpdateInfo(data.selfInfo);

    		GameObject go;
    		RankDiamondItemShow disp;
    		// The rows present before filling are collected once. Entries past that count get new
    		// rows.
    		RankDiamondItemShow[] disps = grdItem.gameObject.GetComponentsInChildren<RankDiamondItemShow>();
    		tempIndex = 0;
    		foreach (RankDiamondItem item in data.items.Values)
    		{
    			if (disps != null && tempIndex < disps.Length)
    			{
    				disp = disps[tempIndex];
    			}
    			else
    			{
    				go = NGUITools.AddChild(grdItem.gameObject, (GameObject)Resources.Load("RankDiamondItem"));
    				disp = go.GetComponent<RankDiamondItemShow>();
    			}

    			disp.UpdateInfo(item);

    			tempIndex++;
    		}

    		// With 6 rows and 4 entries, rows 4 and 5 are destroyed.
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

/*
 * On each enable, gathers every tweener on this object, replacing the inspector array, and replays
 * each one from the start.
 */
using UnityEngine;

public class TweensReplay : MonoBehaviour {
	
	public UITweener[] tweeners;
	
	void OnEnable ()
	{
		tweeners = gameObject.GetComponents<UITweener>();
		if(tweeners!=null && tweeners.Length>0)
		foreach(UITweener temp in tweeners)
		{
			temp.ResetToBeginning();
			temp.PlayForward();
		}
	}
}

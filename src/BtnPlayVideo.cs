/*
 * A click asks the billing manager to show a video.
 */
using UnityEngine;

public class BtnPlayVideo : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick () {
		BillingManager.ShowVideo();
	}
}

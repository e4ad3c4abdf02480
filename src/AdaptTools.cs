/*
 * Scales this object's UISprite size from its Awake-time values against a fixed 912 by 684
 * reference each time it is enabled.
 */
using UnityEngine;

public class AdaptTools : MonoBehaviour {

	public int Width;
	public int Heigt;
	// Use this for initialization
	public void Awake () {
		this.Width = this.GetComponent<UISprite> ().width;
		this.Heigt = this.GetComponent<UISprite> ().height;
	}

	public void OnEnable(){
		// Integer math from the cached sizes, so repeated enables don't compound; e.g. 456 * 912 /
		// 1824 = 228.
		this.GetComponent<UISprite>().width = this.Width * 912 / Screen.width;
		this.GetComponent<UISprite> ().height = this.Heigt * 684 / Screen.height;
	}
}

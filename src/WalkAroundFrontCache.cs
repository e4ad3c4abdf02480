/*
 * On every GUI pass, draws a localized label in a rectangle placed above and to the left of the
 * screen's top-left corner.
 */
using UnityEngine;
using XLocalization;

public class WalkAroundFrontCache : MonoBehaviour {

	void Start () {
	}

	void OnGUI()
	{
		GUI.Label(new Rect(-150,-100,150,100), Translator.Localize("WALKAROUNDFRONTCACHE_ONGUI"));
	}
	
	// Update is called once per frame
	void Update () {
	}
}

/*
 * Hides its tip marker whenever GameData.isUpdateTipSee is false, checking at start, on enable and
 * every frame. A click passes false to Interface while the flag is set.
 */
using UnityEngine;
using UI;

public class UpdateTipNoSeeButton : MonoBehaviour {

	public GameObject tipTag;

	void Start () {
		Update ();
	}
	void OnEnable () {
		Update ();
	}
	void Update () {
		if (!GameData.isUpdateTipSee) {
			tipTag.SetActive (false);
		}
	}
	public void OnClick () {
		if (GameData.isUpdateTipSee) {
			Interface.UpdateTipseeChange (false);
		}
	}
}

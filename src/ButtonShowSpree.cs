/*
 * A click opens the dynamic spree dialog.
 */
using UnityEngine;

public class ButtonShowSpree : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	void OnClick () {
		DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
	}
}

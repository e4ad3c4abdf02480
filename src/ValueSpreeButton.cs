/*
 * Opens the value spree dialog on click.
 */
using UnityEngine;
using UI;

public class ValueSpreeButton : MonoBehaviour {

	public void OnClick()
    {
        DialogRootController.instance.ShowDialog(DialogType.ValueSpree);
    }
}

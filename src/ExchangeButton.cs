/*
 * A click opens the ExchangeInput dialog via the dialog root controller.
 */
using UnityEngine;

public class ExchangeButton : MonoBehaviour {

    private void OnClick() {  

        DialogRootController.instance.ShowDialog(DialogType.ExchangeInput);
    }
}

/*
 * Opens the BigSpree dialog through the shared dialog controller when clicked.
 */
using UnityEngine;


public class BigSpreeButton : MonoBehaviour {

    public void OnClick() {
        DialogRootController.instance.ShowDialog(DialogType.BigSpree);
    }
}

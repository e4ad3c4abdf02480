/*
 * When this object is clicked, opens the garage menu through MenuRootController.
 */
using UnityEngine;

public class MuityplayChangeMotor : MonoBehaviour {
    private void OnClick() {
        MenuRootController.instance.ShowMenu(MenuType.GARAGE);
    }
}

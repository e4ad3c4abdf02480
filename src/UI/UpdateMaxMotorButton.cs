/*
 * Opens the motor upgrade menu on click, unless it is already the current menu.
 */
using UnityEngine;
using UI;

namespace UI
{
public class UpdateMaxMotorButton : MonoBehaviour {
	
	void OnClick() {
		if(MenuRootController.instance.currentType() == MenuType.MOTOR_UPDATE) {
			return;
		}
		MenuRootController.instance.ShowMenu(MenuType.MOTOR_UPDATE);
	}
}
}

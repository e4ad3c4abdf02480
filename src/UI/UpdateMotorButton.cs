/*
 * A button that opens the motor upgrade menu. When enabled while the selected motor is locked, it
 * is disabled, greyed and its tip is hidden. While the menu guide is shown, a click also switches
 * the guide to the upgrade step.
 */
using UnityEngine;
using UI;

namespace UI
{
    public class UpdateMotorButton : MonoBehaviour
    {
		
		public UIButton uiButton;
		public UISprite sprText;
		public GameObject goTip;
        void OnEnable ()
        {
            // The lock state is read only on enable, so unlocking a motor while the button is
            // visible does not change it.
            uiButton.isEnabled = !MotorShowController.instance.SelectedMotor().isLock;
            sprText.color = uiButton.isEnabled ? Color.white : GameData.GrayedColor;
            goTip.SetActive(!MotorShowController.instance.SelectedMotor().isLock);
        }
        void OnClick ()
        {
            MenuRootController.instance.ShowMenu(MenuType.MOTOR_UPDATE);
            if (GameData.isShowMenuGuide)
            {
                GuideExeMessage.instance.CloseGuide();
                GuideExeMessage.instance.ShowGuide(GuideType.UPDATE_MOTOR);
            }
        }
    }
}

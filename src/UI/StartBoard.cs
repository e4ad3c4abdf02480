/*
 * Chooses which action buttons appear under the selected motor. OnEnable picks a board based on
 * the current menu. Each board first hides all eight buttons with SetAllDisabel, then turns on the
 * ones that fit the motor's state. UpdateMotorUpdateBoard is public so other code can refresh it
 * after an upgrade.
 */
using UnityEngine;
using XLocalization;
namespace UI
{
    public class StartBoard : MonoBehaviour
    {
        public static StartBoard instance;

        public GameObject goBuyMotorButton;
        public GameObject goOtherBuyMotorButton;
        public GameObject goHireMotorButton;
        public GameObject goUpdateButton;
        public GameObject goStartButton;
        public GameObject goAllUpdateButton;
        public GameObject goUpdateMaxButton;
        public GameObject goLotteryButton;


        public void Init()
        {
            instance = this;
        }

        void OnEnable()
        {
            // Only the garage and motor-upgrade menus change the buttons; other menus leave them
            // as they were.
            switch (MenuRootController.instance.currentType())
            {
                case MenuType.GARAGE:
                    UpdateGarageBoard();
                    break;
                case MenuType.MOTOR_UPDATE:
                    UpdateMotorUpdateBoard();
                    break;
            }
        }

        private void SetAllDisabel()
        {
            goBuyMotorButton.SetActive(false);
            goOtherBuyMotorButton.SetActive(false);
            goHireMotorButton.SetActive(false);
            goUpdateButton.SetActive(false);
            goStartButton.SetActive(false);
            goAllUpdateButton.SetActive(false);
            goUpdateMaxButton.SetActive(false);
            goLotteryButton.SetActive(false);
        }

        public void UpdateGarageBoard()
        {
            SetAllDisabel();
            // Hired is checked before locked, so a hired motor gets the other-buy and start
            // buttons whatever its lock state.
            if (GameData.motorDatas[MotorShowController.instance.SelectedMotor().motorIndex].isHired)
            {
                goOtherBuyMotorButton.SetActive(true);
                goStartButton.SetActive(true);
            }
            else if (GameData.motorDatas[MotorShowController.instance.SelectedMotor().motorIndex].isLock)
            {
                // The lottery unlock is offered only when that feature is open and the motor's
                // unlock cost is a Lottery cost; otherwise the motor can be bought or hired.
                if (FunctionSwitchController.instance.IsLotteryOpened
                    && MotorShowController.instance.SelectedMotor().unLockCost.type == CostType.Lottery)
                {
                    goLotteryButton.SetActive(true);
                    goUpdateButton.SetActive(true);
                }
                else
                {
                    goBuyMotorButton.SetActive(true);
                    goHireMotorButton.SetActive(true);
                }
            }
            else
            {
                goStartButton.SetActive(true);

                // An owned motor can always start; once fully upgraded, it shows the max tag
                // instead of the upgrade button.
                if (MotorShowController.instance.SelectedMotor().isAllUpdate())
                {
                    goUpdateMaxButton.SetActive(true);
                }
                else
                {
                    goUpdateButton.SetActive(true);
                }

            }
        }

        public void UpdateMotorUpdateBoard()
        {
            SetAllDisabel();
            goStartButton.SetActive(true);

            if (MotorShowController.instance.SelectedMotor().isAllUpdate())
            {
                goUpdateMaxButton.SetActive(true);
            }
            else
            {
                goAllUpdateButton.SetActive(true);
            }
        }
    }
}

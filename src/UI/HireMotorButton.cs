/*
 * Hires the motor selected in MotorShowController. OnEnable shows its hire cost, and a click
 * charges hiredCost. The charge callback runs CostSuccess, which records the purchase, sends the
 * new gold total and hire count, and adds the spent gold to event data.
 */
using UnityEngine;

namespace UI
{
    public class HireMotorButton : MonoBehaviour
    {
        public UISprite costIcon;
        public UILabel   costLabel;

        private MotorData motorData;

        void OnEnable()
        {
            UpdateInfo();
        }

        public void OnClick()
        {
            HireMotor();
        }

        private void UpdateInfo()
        {
            motorData = MotorShowController.instance.SelectedMotor();
            motorData.hiredCost.UpdateIcon(costIcon);
            motorData.hiredCost.UpdateLabel(costLabel);
        }

        public void HireMotor()
        {
            // The selection is read again at click time, because it may have changed since
            // OnEnable.
            motorData = MotorShowController.instance.SelectedMotor();
            motorData.hiredCost.Cost(gameObject, (result) => { CostSuccess(); });
        }

        public void CostSuccess()
        {
            TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("UI_HIREMOTORBUTTON") + (string)motorData.motorName, 1, motorData.hiredCost);
            GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
            // The new gold total is the stored count (default 500) minus the cost; for example,
            // 800 stored with a cost of 300 sends 500. The hire count sent is the current count
            // plus one.
            Interface.MotorHired(GameData.goldCount - motorData.hiredCost.Value, motorData.motorIndex, GameData.motorDatas[motorData.motorIndex].hiredTimes + 1, (ondone2) =>
            {
                SoundManager.instance.PlayBuySuccess();
                StartBoard.instance.UpdateGarageBoard();
            });


            // This runs right away, not inside the MotorHired callback.
            EventController.instance.CollectDataByType(EventContentType.AddUpCostGold, motorData.hiredCost.Value);
        }
    }
}

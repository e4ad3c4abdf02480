/*
 * Upgrades every unit of the selected motor at once. On enable it shows the all-update cost. A
 * click queues that cost with the diamond buy queue and runs it. On success, CostSuccess applies
 * the upgrade, plays the glow and sound, and refreshes the start board's upgrade panel.
 */
using UnityEngine;
using XLocalization;

namespace UI
{
public class AllUpdateMotorButton : MonoBehaviour
{
		public	UILabel		costLabel;
		public  UISprite	costIcon;
		
		/// <summary>
		/// Set on enable, so a click acts on the motor that was selected when the button was shown.
		/// </summary>
		private MotorData 	motorData;
		
		void OnEnable()
		{
			UpdateInfo();
		}
		
		private	void UpdateInfo()
		{
			motorData = MotorShowController.instance.SelectedMotor();
			
			motorData.allUpdateCost.UpdateIcon(costIcon);
			motorData.allUpdateCost.UpdateLabel(costLabel);
		}

		public void OnClick()
		{
			DiamondBuyQueue.instance.AddAllUpdateUnit(motorData.allUpdateCost.Value, this);
			motorData.allUpdateCost.Cost(gameObject, (result) => { CostSuccess(); });
		}
		
		public void CostSuccess()
		{
			TalkingDataAnalytics.ItemPurchase(Translator.Localize("UI_ALLUPDATEMOTORBUTTON") + motorData.motorIndex,1,motorData.allUpdateCost);
			motorData.updateAllUnits();
			
			MotorShowController.instance.ShowUpdateGlow();
			
			SoundManager.instance.PlayUpGrade();
			
			motorData.allUpdateCost.ShowSuccess();
			
			StartBoard.instance.UpdateMotorUpdateBoard();

			TalkingDataAnalytics.ItemUse(Translator.Localize("UI_ALLUPDATEMOTORBUTTON") + motorData.motorIndex);
		}
}
}

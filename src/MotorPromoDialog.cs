/*
 * Shows the promotion for the motor held in the static motorData, which must be set before the
 * dialog is enabled; while it is null nothing is filled in. Enabling shows the motor promo through
 * MotorCameraController, and disabling hides it again.
 */
using UnityEngine;

public class MotorPromoDialog : MonoBehaviour {
    public static MotorData motorData;
    public UISprite gradeIcon;
    public UILabel nameLabel;
    public GameObject[] costIcons;
    public UILabel costLabel;
    public UILabel originLabel;
    public UILabel nowLabel;
    public UILabel payCountLabel;
    public GameObject UnlockedTips;

    void Start() {
        MotorCameraController.instance.HideMotorPromo();
        // OnEnable already runs by itself before Start on first activation, so Start first hides
        // the promo and then calls OnEnable to show and fill it again.
        OnEnable();
    }

    void OnEnable() {
        if (motorData != null) {
            // The unlocked tip appears only for a motor that is neither hired nor locked.
            if (!motorData.isHired && !motorData.isLock) {
                UnlockedTips.SetActive(true);
            }
            else {
                UnlockedTips.SetActive(false);
            }

            MotorCameraController.instance.ShowMotorPromo();
            motorData.handselCost.UpdateIcon(costIcons);
            motorData.handselCost.UpdateLabel(costLabel);
            UI.UIInfo.SetMotorGradeIcon(gradeIcon, motorData.motorGrade);
            nameLabel.text = motorData.motorName;
            switch (motorData.unLockCost.type) {
                case CostType.Gold:
                    // The unlock price is turned into yuan for the original-price label: gold is
                    // divided by DiamondToGold and then by YuanToDiamond, and diamonds only by
                    // YuanToDiamond. Yuan and month-card prices leave the label empty.
                    originLabel.text = XLocalization.Translator.Localize("MOTORPROMODIALOG") + motorData.unLockCost.Value / CostInfo.DiamondToGold / CostInfo.YuanToDiamond + XLocalization.Translator.Localize("MOTORPROMODIALOG_1");
                    break;
                case CostType.Diamond:
                    originLabel.text = XLocalization.Translator.Localize("MOTORPROMODIALOG") + motorData.unLockCost.Value / CostInfo.YuanToDiamond + XLocalization.Translator.Localize("MOTORPROMODIALOG_1");
                    break;
                case CostType.Yuan:
                case CostType.MonthCard:
                    originLabel.text = string.Empty;
                    break;
            }
            nowLabel.text = XLocalization.Translator.Localize("MOTORPROMODIALOG_2") + motorData.promoCost.Value + XLocalization.Translator.Localize("MOTORPROMODIALOG_3");
            payCountLabel.text = XLocalization.Translator.Localize("MOTORPROMODIALOG_4") + motorData.promoCost.Value + XLocalization.Translator.Localize("MOTORPROMODIALOG_5");
        }
    }

    void OnDisable() {
        MotorCameraController.instance.HideMotorPromo();
    }
}

/*
 * Drives the upgrade button for one unit type of the selected motor. Update finds that unit each
 * frame and shows the next grade's cost or, at the top grade, the max tag. UpdateUnit pays through
 * the next grade's CostInfo. Its callback lowers the local balance, reports the level-up through
 * Interface and ends in CostSuccess, which plays effects, records analytics or ends the guide, and
 * refreshes the start board. A guide path skips the cost for the first upgrades.
 */
using UnityEngine;
using XLocalization;

public class UpdateUnitButton : MonoBehaviour
{
    public MotorUnitType type;
    public UILabel costLabel;
    public UISprite costIcon;
    public UIButton updateButton;
    public GameObject maxTag;

    private MotorData motorData;
    private MotorUnit motorUnit;
    /// <summary>
    /// These cache the next grade's cost and type, so the label and icon are redrawn only when one
    /// of them changes.
    /// </summary>
    private int costValue = 0;
    private CostType costType = CostType.None;
    private int unitIndex = -1;


    void Start()
    {
        Update();
    }

    void Update()
    {
        UpdateCurrentMotor();
        // The top grade is Length - 1: with 5 grade infos, grades 0 to 3 show the button and grade
        // 4 shows the max tag.
        if (motorUnit.unitGrade < motorUnit.unitGradeInfos.Length - 1)
        {
            if (!updateButton.gameObject.activeInHierarchy)
            {
                updateButton.gameObject.SetActive(true);
            }

            if (costValue != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value)
            {
                costValue = motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value;
                motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.UpdateLabel(costLabel);
            }

            if (costType != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type)
            {
                costType = motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type;
                motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.UpdateIcon(costIcon);
            }

            if (maxTag.activeInHierarchy)
            {
                maxTag.SetActive(false);
            }
        }
        else if (motorUnit.unitGrade >= motorUnit.unitGradeInfos.Length - 1)
        {
            if (updateButton.gameObject.activeInHierarchy)
            {
                updateButton.gameObject.SetActive(false);
            }

            if (!maxTag.activeInHierarchy)
            {
                maxTag.SetActive(true);
            }
        }

    }

    private void UpdateCurrentMotor()
    {
        // The search runs only when the selected motor object changes; if several units share the
        // type, the last one found is kept.
        if (motorData != MotorShowController.instance.SelectedMotor())
        {
            motorData = MotorShowController.instance.SelectedMotor();
            for (int i = 0; i < motorData.motorUnits.Length; i++)
            {
                if (motorData.motorUnits[i].type == type)
                {
                    motorUnit = motorData.motorUnits[i];
                    unitIndex = i;
                }
            }
        }
    }

    public void UpdateUnit()
    {
        GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
        GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);

        // While the menu guide is shown and the first unit of motor 0 is below grade 2, the
        // upgrade is reported with no cost check or deduction, and the guide moves to its end
        // step.
        if (GameData.motorDatas[0].motorUnits[0].unitGrade < 2 && GameData.isShowMenuGuide)
        {
            Interface.MotorUnitLevelUp(motorData.motorIndex, unitIndex, GameData.motorDatas[0].motorUnits[0].unitGrade + 1, GameData.goldCount, GameData.diamondCount, (ondone) =>
                {
                    CostSuccess();
                });
            GuideExeMessage.instance.CloseGuide();
            GuideExeMessage.instance.ShowGuide(GuideType.END_UPDATE_MOTOR);
        }
        else
        {
            if (motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type == CostType.Diamond)
            {
                // Diamond costs are also stored in DiamondBuyQueue, with this button as the target
                // for its confirmation flow.
                DiamondBuyQueue.instance.AddUpdateUnit(motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value, this);
            }
            motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Cost(gameObject, isSuccess =>
            {	//处理消耗资源扣除后的动作
                // Cost only checks the balance, so the deduction happens here; the callback's
                // success flag is not read.
                switch (motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.type)
                {
                    case CostType.Gold:
                        GameData.goldCount -= motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value;
                        UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostGold, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value);
                        break;
                    case CostType.Diamond:
                        GameData.diamondCount -= motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value;
                        UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpCostDiamond, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost.Value);
                        break;
                }
                // The new grade is UserAllInfo's copy of the unit's grade plus one, and the totals
                // sent are the balances just lowered above.
                Interface.MotorUnitLevelUp(motorData.motorIndex, unitIndex, UserAllInfo.allInfo.motorDatas[motorData.motorIndex].motorUnits[unitIndex].unitGrade + 1, GameData.goldCount, GameData.diamondCount, (ondone) =>
                    {
                        CostSuccess();
                    });
            });
        }
    }

    public void CostSuccess()
    {
		MissionDataCollector.CollectUpdateMotor(1);
        SoundManager.instance.PlayUpGrade();
        MotorShowController.instance.ShowUpdateGlow();
        // The guide ends once motor 0's first unit reaches grade 1: the flag is cleared, saved and
        // reported, and the analytics in the other branch are not sent.
        if (GameData.isNeedUpdateGuide && motorData.motorIndex == 0 && motorData.motorUnits[0].unitGrade >= 1)
        {
            GameData.isNeedUpdateGuide = false;
            CommonUtil.SetDataBool("isNeedUpdateGuide", false);
            Interface.NeedUpdateGuideChange(false, null);
        }
        else
        {
            TalkingDataAnalytics.ItemPurchase(Translator.Localize("UPDATEUNITBUTTON") + motorData.motorIndex, 1, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].buyCost);
            TalkingDataAnalytics.ItemUse(Translator.Localize("UPDATEUNITBUTTON") + motorData.motorIndex);
        }
        // Refreshes the start board so the all-upgrade or max button matches the new grades.
        UI.StartBoard.instance.UpdateMotorUpdateBoard();
    }
}

/*
 * Fills the spree detail dialog each time it is enabled, using the spree that
 * DynamicSpreeController reports as selected, and passes the buy action to
 * DynamicSpreeController.TryBuySpree. OnEnable switches panels by cost type, fills one
 * icon-and-count row per content line, and sets the price and button texts. CloseSelf closes the
 * dialog and, for free sprees, moves on to the spree of the current show point.
 */
using UnityEngine;
using XLocalization;

namespace UI{
	/// <summary>
	/// One reward row: an icon plus a label showing either a count or a motor name.
	/// </summary>
	[System.Serializable]
	public class DynamicSpreeContainer {
		public UISprite		sprIcon;
		public UILabel		labCount;
	}

	public class DynamicSpreeDialog : MonoBehaviour {
		public UILabel			labSpreeName;
		public UILabel			labCostSuff;
		public UILabel			labCost;
        public UILabel labOriginCost;
		public UILabel			labMotorName;
		public UILabel			labInSpreeName;
		public UILabel			labSeasonTip;
        public UILabel labButtonText;
		public UISprite			sprMotorGradeIcon;
		public GameObject 		goMotorInfo;
		public GameObject		goNoMotorInfo;
		public GameObject		goSeasionInfo;
		public GameObject		goNormalInfo;
		public GameObject		goFirstInfo;
		public GameObject goConvertTip;
		public GameObject goFreeInfo;
        public GameObject monthlyInfo;
		public DynamicSpreeContainer[]	containers;
		
		/// <summary>
		/// Set on every enable. A null value makes the dialog close at once.
		/// </summary>
		private DynamicSpreeData	_data;

		void OnEnable() {
			_data = DynamicSpreeController.instance.GetSeletedData();
			if (_data == null) {
				DialogRootController.instance.CloseDialog();
				return;
			}
			// Each cost type shows one panel group. First and free sprees also show the convert
			// tip when they contain a motor.
			if (_data.costType == SpreeCostType.FirstSpree) {
				goFirstInfo.SetActive(true);
				goNormalInfo.SetActive(false);
				goMotorInfo.SetActive(false);
				goNoMotorInfo.SetActive(false);
                 goConvertTip.SetActive(_data.hasMotor());
                 goFreeInfo.SetActive(false);
                 monthlyInfo.SetActive(false);
             }
            else if (_data.costType == SpreeCostType.FreeSpree)
             {
                goFirstInfo.SetActive(false);
                goNormalInfo.SetActive(false);
                goMotorInfo.SetActive(false);
                goNoMotorInfo.SetActive(false);
                goConvertTip.SetActive(_data.hasMotor());
                goFreeInfo.SetActive(true);
                monthlyInfo.SetActive(false);
            }
            else if (_data.costType == SpreeCostType.MonthSpree)
            {
                goFirstInfo.SetActive(false);
                goNormalInfo.SetActive(true);
                goMotorInfo.SetActive(false);
                goNoMotorInfo.SetActive(false);
                goFreeInfo.SetActive(false);
                monthlyInfo.SetActive(true);
            }
            else {
				goFirstInfo.SetActive(false);
				goNormalInfo.SetActive(true);
				// Normal sprees show either the motor panel or the no-motor panel, never both.
				goMotorInfo.SetActive(_data.hasMotor());
				goNoMotorInfo.SetActive(!_data.hasMotor());
                goFreeInfo.SetActive(false);
                monthlyInfo.SetActive(false);
			}
			goSeasionInfo.SetActive(_data.hasSeason());
			// 只显示礼包有的奖励行
			for (int i = 0; i < containers.Length; i++) {
				// Rows beyond the content count are hidden. Content lines beyond the row count are
				// not displayed, but they still feed the season tip below.
				containers[i].sprIcon.gameObject.SetActive(i < _data.contents.Count);
				containers[i].labCount.gameObject.SetActive(i < _data.contents.Count);
			}
			for (int i = 0; i < _data.contents.Count; i++) {
				if (i < containers.Length) {
                    containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(_data.contents[i].itemId, _data.contents[i].count);
					// Motor rows show the motor name in a smaller font instead of a count, and
					// also fill the motor name label and grade icon. With several motor lines, the
					// last one wins.
					if (_data.contents[i].isMotor()) {
				        containers[i].labCount.fontSize = 30;
				        labMotorName.text = containers[i].labCount.text = MotorShowController.instance.GetMotorDataFromBack(_data.contents[i].count).motorName;
						UIInfo.SetMotorGradeIcon(sprMotorGradeIcon, MotorShowController.instance.GetMotorDataFromBack(_data.contents[i].count).motorGrade);
					} else {
				        containers[i].labCount.fontSize = 35;
				        containers[i].labCount.text = "x" + _data.contents[i].count;
					}
				}
				if (_data.contents[i].isSeason()) {
					labSeasonTip.text = XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER") + _data.contents[i].count + XLocalization.Translator.Localize("UI_SPREESUCCESSDIALOG_3");
				}
			}
			labInSpreeName.text = labSpreeName.text = _data.spreeName;
			// Sets price and button texts per cost type. FreeSpree sets only the button text, and
			// a cost type not listed here leaves the labels as they were.
			switch (_data.costType) {
			case SpreeCostType.FirstSpree:
				labCostSuff.text = XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_1");
				labCost.text = string.Empty;
				labButtonText.text = GameData.hasRechargeDiamond ? XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_2") : XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_3");
				break;
			case SpreeCostType.DiamondBuy:
				labCostSuff.text = XLocalization.Translator.Localize("MOTORPROMODIALOG_2") + _data.costInfo.Value + XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_4");
				labCost.text = string.Empty;
				labButtonText.text = _data.isReceive ? XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_2") : XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_3");
				break;
			case SpreeCostType.RMBBuy:
                case SpreeCostType.MonthSpree:
				if (labCost != null) {
					// A zero price shows a fixed price text; otherwise costInfo formats labCost
					// itself.
					if (_data.costInfo.Value == 0) {
						labCostSuff.text = XLocalization.Translator.Localize("MOTORPROMODIALOG_2");
						labCost.text = "￥0.1！";
					} else {
						labCostSuff.text = XLocalization.Translator.Localize("MOTORPROMODIALOG_2");
						_data.costInfo.UpdateLabel(labCost);
					}
				}
                labButtonText.text = _data.isReceive ? XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_3") : XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_5");
				break;
            case SpreeCostType.FreeSpree:
                labButtonText.text = XLocalization.Translator.Localize("UI_DYNAMICSPREECONTAINER_2");
                break;
			}
		}

		/// <summary>
		/// Does nothing until OnEnable has found a spree.
		/// </summary>
		public void TryToBuySpree() {
			if (_data == null) {
				return;
			}
			DynamicSpreeController.instance.TryBuySpree(_data);
		}
		public void CloseSelf() {
			DialogRootController.instance.CloseDialog();
            // Free sprees move on to the spree of the current show point after closing, as
            // CostFreeSuccess does.
            if (_data.costType == SpreeCostType.FreeSpree)
            {
                DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
            }
		}
	}

}

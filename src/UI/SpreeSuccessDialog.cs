/*
 * Shows the contents of the spree chest selected in DynamicSpreeController, with a title chosen by
 * whether its cost type is Honer. Each content item fills one container's icon and count. Motors
 * show either their name or, when converted, their unlock price, and a season item sets the tip
 * text. Closing the dialog reopens the spree point for free chests.
 */
using UnityEngine;

namespace UI {
    public class SpreeSuccessDialog : MonoBehaviour {
        public DynamicSpreeContainer[] containers;//动态宝箱开出来的道具容器们GameObject
        public GameObject tips;
        public UILabel tipsLabel;
        public UILabel titleLabel;
        DynamicSpreeData _data;

        void OnEnable() {
            _data = DynamicSpreeController.instance.GetSeletedData();
            if (_data != null) {
				if(_data.costType == SpreeCostType.Honer){
					titleLabel.text=XLocalization.Translator.Localize("UI_SPREESUCCESSDIALOG");
				}else{
					titleLabel.text=XLocalization.Translator.Localize("UI_SPREESUCCESSDIALOG_1");
				}
                tips.SetActive(_data.hasSeason());//显示出赛季开奖的这句话：XXXX天后开奖
                // Containers past the number of contents are hidden, so a two-item chest shows
                // only the first two containers.
                for (int i = 0; i < containers.Length; i++) {
                    containers[i].sprIcon.gameObject.SetActive(i < _data.contents.Count);
                    containers[i].labCount.gameObject.SetActive(i < _data.contents.Count);
                }
                for (int i = 0; i < _data.contents.Count; i++) {
                    // Items beyond the container count get no slot, but they are still checked for
                    // a season entry below.
                    if (i < containers.Length) {
                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(_data.contents[i].itemId, _data.contents[i].count);
                        if (_data.contents[i].isMotor()) {
                            MotorData data = MotorShowController.instance.GetMotorDataFromBack(_data.contents[i].count);
                            // A converted motor shows its unlock price instead of its name: a gold
                            // icon for gold prices, a diamond icon for diamond or lottery prices,
                            // and "x" plus the value. Other cost types keep the motor icon.
                            if (_data.isConvert) {
                                switch (data.unLockCost.type) {
                                    case CostType.Gold:
                                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(0, 0);//更改为金币类型
                                        break;
                                    case CostType.Diamond:
                                    case CostType.Lottery:
                                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(1, 0);//更改为钻石类型
                                        break;
                                }
                                containers[i].labCount.fontSize = 35;
                                containers[i].labCount.text = "x" + data.unLockCost.Value;
                            }
                            else {
                                containers[i].labCount.fontSize = 30;
                                containers[i].labCount.text = data.motorName;
                            }
                        }
                        else {
                            containers[i].labCount.fontSize = 35;
                            containers[i].labCount.text = "x" + _data.contents[i].count.ToString();
                        }
                    }
                    // If several items are season entries, the last one's count ends up in the
                    // tip.
                    if (_data.contents[i].isSeason()) {
                        tipsLabel.text = XLocalization.Translator.Localize("UI_SPREESUCCESSDIALOG_2")+ _data.contents[i].count + XLocalization.Translator.Localize("UI_SPREESUCCESSDIALOG_3");
                    }
                }
            }
        }

        //关闭界面，如果是免费的话就刷新一本
        public void CloseSelf() {
            DialogRootController.instance.CloseDialog();//// 关闭奖品界面
            // Free chests call ShowSpreeByPointIndex again for the current point, with 1 as the
            // second argument, after the dialog has closed.
            if (_data != null && _data.costType == SpreeCostType.FreeSpree) {
                DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
            }
        }
    }
}

/*
 * Sells a fixed batch of missiles for the configured price and then shows the purchase success
 * dialog.
 */
using UnityEngine;

namespace UI {
    public class MissileDeficiencyDialog : MonoBehaviour {
        public CostInfo costInfo;
        public int missileCount;//买导弹数量

        public UILabel labCostCount;
        public UILabel labMissileCount;
        public UISprite sprCostIcon;

        void Start() {
            costInfo.UpdateIcon(sprCostIcon);
            costInfo.UpdateLabel(labCostCount);
            labMissileCount.text = missileCount + XLocalization.Translator.Localize("UI_MISSILEDEFICIENCYDIALOG");
        }

        public void BuyMissile() {
            // Only a successful payment raises prop entry 6 by missileCount. The success dialog
            // opens once PropCountChange calls back, whatever result it reports.
            costInfo.Cost(gameObject, (isSuccess) => {
                if (!isSuccess)
                    return;
                Interface.PropCountChange(6, GameData.propDatas[6].propCount + missileCount, (ondone) =>{
                    CostSuccess();
                });
            });
        }

        public void CostSuccess()
        {
            DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
        }
    }
}

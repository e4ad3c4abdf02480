/*
 * Suggests the first diamond-priced gold package large enough to cover ShortGold, and forwards buy
 * and success calls to that BuyGoldButton.
 */
using UnityEngine;

namespace UI {
    public class GoldDeficiencyDialog : MonoBehaviour {
        public static int ShortGold = 0;

        public UILabel needGoldCount;
        public UILabel diamondCount;
        public UILabel exchangeGoldCount;
        public BuyGoldButton[] BuyGoldInfos;

        public BuyGoldButton SuitableBuyButton;

        void OnEnable() {
            // A package fits when its diamonds times DiamondToGold plus its bonus gold reach
            // ShortGold. For example, a shortfall of 500 is covered by 40 diamonds and 100 bonus
            // if DiamondToGold is 10. The first fit in array order wins; with no fit, the labels
            // and SuitableBuyButton keep their earlier values.
            foreach (BuyGoldButton info in BuyGoldInfos) {
                //根据金币还少多少，显示可以兑换的钻石数量
                if (info.payCost.type == CostType.Diamond && ShortGold <= 
                    info.payCost.Value * CostInfo.DiamondToGold + info.handselCost.Value) {
                    SuitableBuyButton = info;
                    needGoldCount.text = ShortGold.ToString();
                    diamondCount.text = SuitableBuyButton.payCost.Value.ToString();
                    exchangeGoldCount.text = (SuitableBuyButton.payCost.Value * CostInfo.DiamondToGold + SuitableBuyButton.handselCost.Value).ToString();
                    break;
                }
            }
        }

        public void BuyGold()
        {
            SuitableBuyButton.BuyGold();
        }

        public void CostSuccess()
        {
            SuitableBuyButton.CostSuccess();
        }
    }
}

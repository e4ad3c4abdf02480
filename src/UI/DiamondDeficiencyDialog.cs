/*
 * Offers a diamond package when the player lacks diamonds. It starts from package 2, or from a
 * package found by the pay limit if that one costs more than MaxPayValue. Left and Right step to
 * the next smaller or bigger package, and BuyDiamond closes the dialog and pays for the current
 * one.
 */
using UnityEngine;

namespace UI {
    public class DiamondDeficiencyDialog : MonoBehaviour {
        public static int ShortDiamond = 0;
        public UILabel labCost;
        public UILabel labCount;

        private DynamicDiamondData _data;
        private bool isTryTo = false;

        void OnEnable() {
            _data = DynamicDiamondController.instance.GetDiamondDataById(2);
            if (_data != null && _data.costInfo.Value > FunctionSwitchController.instance.MaxPayValue) {
                _data = DynamicDiamondController.instance.GetDiamondDataByPayValue(FunctionSwitchController.instance.MaxPayValue);
            }
            // Without any package there is nothing to offer, so the dialog closes at once.
            if (_data == null) {
                DialogRootController.instance.CloseDialog();
                return;
            }
            UpdateInfo();
			//只有当打开这个界面的时候，才开启自动购买程序，如果开启就调用BuyDiamond方法
            isTryTo = false;
            if (FunctionSwitchController.instance.IsAutoPay) {
                if (IsInvoking("BuyDiamond"))
                    CancelInvoke("BuyDiamond");
                Invoke("BuyDiamond", 1f);
            }
        }

        void OnDisable() {
            if (IsInvoking("BuyDiamond"))
                CancelInvoke("BuyDiamond");
        }

        void UpdateInfo() {//这个区域的代码是用来显示标签的押钱和所购买的钻石数量的
            _data.costInfo.UpdateLabel(labCost);
            labCount.text = _data.count.ToString();
        }

        public void BuyDiamond() {
            // isTryTo lets each opening start at most one purchase, whether from the 1s auto-pay
            // timer or a button press; OnEnable clears it again.
            if (_data == null || isTryTo)
                return;
            
            DialogRootController.instance.CloseDialog();

            isTryTo = true;
            _data.Cost();
        }

        public void Left() {
            _data = DynamicDiamondController.instance.GetSmallerThan(_data.count);
            UpdateInfo();
        }

        public void Right() {
            _data = DynamicDiamondController.instance.GetBiggerThan(_data.count);
            UpdateInfo();
        }
    }
}

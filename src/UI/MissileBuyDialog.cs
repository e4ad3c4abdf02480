/*
 * Dialog that sells the missile prop for money, using DynamicPropController.missilePropData
 * instead of a selected id. It shows the fixed backCount and the money price of the diamond pack
 * covering that count, and when auto-pay is on it buys after one second.
 */
using UnityEngine;
using XLocalization;

namespace UI
{
    public class MissileBuyDialog : MonoBehaviour
    {
        public UILabel labTitle;

        public UILabel labCostCount;
        public UILabel labPropCount;

        public UISprite sprCostIcon;
        public UISprite sprPropIcon;

        private DynamicPropData _data;

        private bool isTryTo;

        private void OnEnable()
        {
            _data = DynamicPropController.instance.missilePropData;


            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }

            Debug.LogError(" count " + _data.DiamondData.costInfo.Value + "  type " + _data.DiamondData.costInfo.payCode);


            labTitle.text = _data.PropData.propName + Translator.Localize("UI_DYNAMICPROPDIALOG");
            // The price shown is that of the pack covering this count.
            _data.PropCount = _data.backCount;
            sprPropIcon.spriteName = _data.PropData.propIconName;

            UpdateInfo();

            isTryTo = false;

            if (FunctionSwitchController.instance.IsAutoPay)
            {
                if (IsInvoking("BuyProp"))
                {
                    CancelInvoke("BuyProp");
                }

                Invoke("BuyProp", 1);
            }
        }

        private void OnDisable()
        {
            if (IsInvoking("BuyProp"))
            {
                CancelInvoke("BuyProp");
            }
        }

        private void UpdateInfo()
        {
            labPropCount.text = _data.PropCount.ToString();
            // The label takes the covering pack's CostInfo, so the price shown is money, not
            // diamonds.
            _data.DiamondData.costInfo.UpdateLabel(labCostCount);
        }

        public void BuyProp()
        {
            // isTryTo blocks a second purchase from the timed call or a button press.
            if (_data == null || isTryTo)
            {
                return;
            }

            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            // Pays money for the covering pack and adds the props without spending diamonds.
            _data.Cost_ByMoney(true);
        }
    }
}

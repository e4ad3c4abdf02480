/*
 * Dialog for buying the prop that DynamicPropController selected, with a count the player can step
 * and a diamond price. When auto-pay is on, it buys on its own after one second.
 */
using UnityEngine;
using XLocalization;

namespace UI
{
    public class DynamicPropDialog : MonoBehaviour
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
            _data = DynamicPropController.instance.GetSeletedDyanmicProp();

            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }

            labTitle.text = _data.PropData.propName + Translator.Localize("UI_DYNAMICPROPDIALOG");
            // Each opening starts from backCount, which is clamped to at least 1.
            _data.PropCount = _data.backCount;
            sprPropIcon.spriteName = _data.PropData.propIconName;

            UpdateInfo();

            isTryTo = false;

            if (FunctionSwitchController.instance.IsAutoPay)
            {
                // Clears a pending call first, so re-enabling the dialog schedules only one
                // purchase.
                if (IsInvoking("BuyProp"))
                {
                    CancelInvoke("BuyProp");
                }

                Invoke("BuyProp", 1);
            }

        }

        private void OnDisable()
        {
            // Cancelled here so that no purchase fires after the dialog closes.
            if (IsInvoking("BuyProp"))
            {
                CancelInvoke("BuyProp");
            }
        }

        private void UpdateInfo()
        {
            labPropCount.text = _data.PropCount.ToString();
            labCostCount.text = _data.DiamondCount.ToString();
        }

        public void BuyProp()
        {
            // isTryTo stops a button press and the timed call from both buying.
            if (_data == null || isTryTo)
            {
                return;
            }

            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            // true forces the money path in Cost, whatever the auto-pay switch says.
            _data.Cost(true);
        }

        public void Left()
        {
            // The setter keeps the count at 1 or more.
            _data.PropCount--;
            UpdateInfo();
        }

        public void Right()
        {
            _data.PropCount++;
            UpdateInfo();
        }
    }
}

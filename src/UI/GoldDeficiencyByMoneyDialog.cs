/*
 * Offers a gold pack for money when gold runs short. It starts from the smallest pack covering
 * GoldDeficiencyDialog.ShortGold and lets the player step between packs; when auto-pay is on, it
 * buys after one second.
 */
using UnityEngine;

namespace UI
{
    public class GoldDeficiencyByMoneyDialog : MonoBehaviour
    {
        /// <summary>
        /// Not read: the dialog picks its pack from GoldDeficiencyDialog.ShortGold, which the
        /// callers set.
        /// </summary>
        public static int ShortDiamond = 0;

        public UILabel labCost;
        public UILabel labCount;

        private DynamicGoldData _data;

        private bool isTryTo;

        private void OnEnable()
        {
            // For example, with packs of 500, 1200 and 3000, a shortfall of 800 starts at 1200.
            _data = DynamicGoldController.instance.GetGoldDataByNeedCount(GoldDeficiencyDialog.ShortGold);

            if (_data.costInfo.Value > FunctionSwitchController.instance.MaxPayValue)
            {
                // A pack priced above MaxPayValue is replaced by the first pack, in count order,
                // priced at least MaxPayValue, or by the largest pack.
                _data = DynamicGoldController.instance.GetGoldDataByPayValue(FunctionSwitchController.instance.MaxPayValue);
            }


            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }

            UpdateInfo();

            isTryTo = false;

            if (FunctionSwitchController.instance.IsAutoPay)
            {
                // Cancels any pending call so that only one timed purchase stays scheduled.
                if (IsInvoking("BuyGold"))
                {
                    CancelInvoke("BuyGold");
                }

                Invoke("BuyGold", 1);
            }
        }

        private void OnDisable()
        {
            if (IsInvoking("BuyGold"))
            {
                CancelInvoke("BuyGold");
            }
        }

        private void UpdateInfo()
        {
            _data.costInfo.UpdateLabel(labCost);
            labCount.text = _data.count.ToString();
        }


        public void BuyGold()
        {
            // Guards against both the timed call and a button press paying.
            if (_data == null || isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();

            isTryTo = true;
            // Pays the pack's price; gold is credited only when the payment succeeds.
            _data.Cost();
        }

        public void Left()
        {
            // Steps to the next smaller pack, wrapping from the smallest to the largest.
            _data = DynamicGoldController.instance.GetSmallerThan(_data.count);
            UpdateInfo();
        }

        public void Right()
        {
            // Steps to the next larger pack, wrapping from the largest to the smallest.
            _data = DynamicGoldController.instance.GetBiggerThan(_data.count);
            UpdateInfo();
        }
    }
}

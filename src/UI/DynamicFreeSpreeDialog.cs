/*
 * Shows a spree that DynamicSpreeController has already selected, using its name and its first
 * content item, and passes a buy request back to that controller. Closing the dialog asks the
 * controller to show the second tier of the current show point.
 */
using UnityEngine;

namespace UI
{
    public class DynamicFreeSpreeDialog : MonoBehaviour
    {
        public UILabel labSpreeName;

        public UISprite sprIcon;

        public UILabel labCount;

        private DynamicSpreeData _data;

        private void OnEnable()
        {
            // The controller sets this selection in ShowSpree before opening the dialog.
            _data = DynamicSpreeController.instance.GetSeletedData();

            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }

            // Reads contents[0], so the spree needs at least one award item.
            sprIcon.spriteName = CommonUtil.getRewardSpriteName(_data.contents[0].itemId, _data.contents[0].count);
            labCount.fontSize = 35;
            labCount.text = "x" + _data.contents[0].count;
            labSpreeName.text = _data.spreeName;
        }

        public void TryToBuySpree()
        {
            if (_data == null)
            {
                return;
            }

            Debug.Log("free spree: " + _data.ToString());
            // TryBuySpree decides from the cost type whether the spree is granted, sent to the
            // store, or bought.
            DynamicSpreeController.instance.TryBuySpree(_data);
        }

        public void CloseSelf()
        {
            DialogRootController.instance.CloseDialog();
            // Passing spIndex 1 shows the second spree of the same show point after this one is
            // closed.
            DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
        }
    }
}

/*
 * Shows one gold pack, looked up by goldId, and buys it on click. Start fills the labels and the
 * hot tag once. While the button is enabled, ChangePrice listens to
 * StoreBoardController.changePayWay and refreshes the price label. A missing pack leaves the
 * labels unset and makes clicks do nothing.
 */
using UnityEngine;

namespace UI
{
    public class MoneyBuyGoldButton : MonoBehaviour
    {
        public int goldId;
		public UILabel buyCountLabel;
		public UILabel handselCountLabel;		//赠送奖牌百分比数
		public UILabel payCountLabel;			//需花费数
        public GameObject hotTag;
		
		private DynamicGoldData _data;
        void Start()
        {
            _data = DynamicGoldController.instance.GetGolddDataById(goldId);
            if (_data == null)
            {
                return;
            }
			buyCountLabel.text = "x" + _data.count;
			// The bonus percent is how far count exceeds the cost multiplied by
			// CostInfo.YuanToGold. For example, a converted cost of 100 with a count of 120 gives
			// t = 20. With no bonus, t is 0 or less and the plain label is used.
			int t = Mathf.CeilToInt((float)(100 * (_data.count - (_data.costInfo.Value * CostInfo.YuanToGold)) / (_data.costInfo.Value * CostInfo.YuanToGold)));
			if (t > 0)
			{
				handselCountLabel.text = XLocalization.Translator.Localize("BUYDIAMONDBUTTON") + t + "%[-]";//%奖牌
			}
			else
			{
				handselCountLabel.text = XLocalization.Translator.Localize("BUYDIAMONDBUTTON_1");
			}
            _data.costInfo.UpdateLabel(payCountLabel);
			hotTag.SetActive(_data.isHot);
        }

        void OnEnable()
        {
            // Paired with OnDisable, so a disabled or destroyed button receives no callback.
            StoreBoardController.instance.changePayWay += this.ChangePrice;
        }

        void OnDisable()
        {
            StoreBoardController.instance.changePayWay -= this.ChangePrice;
        }

        public void ChangePrice(PayWay pw)
        {
            if (_data != null)
            {
                _data.costInfo.UpdateLabel(payCountLabel);
            }
        }

        public void OnClick()
        {
            if (_data == null)
            {
                return;
            }
            BuyGold(); 
        }

        public void BuyGold()
        {
            _data.Cost();
        }
    }
}

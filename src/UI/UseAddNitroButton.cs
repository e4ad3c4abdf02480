/*
 * An in-race button for the prop at propIndex 7. On enable it shows the buy price, and Update
 * polls the stored count to refresh the label and buy tip. A click reloads the saved count and
 * spends one if available. If none is left, it buys one with diamonds and uses it at once, or
 * opens the purchase dialog when diamonds are short. Each use disables the button for a 2-second
 * cooldown, shown by a shrinking fill sprite.
 */
using UnityEngine;
using UI;

namespace UI
{
    public class UseAddNitroButton : MonoBehaviour
    {
        public UILabel labCount;
        public UILabel labCostCount;
        public UISprite sprCDTag;

        public UISprite sprCostIcon;
        public UIButton btnUse;
        public GameObject goBuyTip;
        public GameObject goCountInfo;

        private int propIndex = 7;
        /// <summary>
        /// -1 makes the first UpdateInfo write the label and tip for any real count.
        /// </summary>
        private int tempCount = -1;
        private PropData _data;
        void OnEnable ()
        {
            sprCDTag.fillAmount = 0f;
            // Price data sits one index lower in PropSelectedInfo than the count data in
            // GameData.propDatas.
            _data = PropSelectedInfo.instance.propDatas[propIndex - 1];
            _data.buyCost.UpdateLabel(labCostCount);
            _data.buyCost.UpdateIcon(sprCostIcon);
            UpdateInfo();
        }
        void Update() {
            if (!GameData.isInGuideScene)
            {
                UpdateInfo();
            }
        }
        private void UpdateInfo ()
        {
            // The label and tip are rewritten only when the count changes, not every frame.
            if (tempCount != GameData.propDatas[propIndex].propCount)
            {
                tempCount = GameData.propDatas[propIndex].propCount;
                labCount.text = GameData.propDatas[propIndex].propCount + "";
                goBuyTip.SetActive(GameData.propDatas[propIndex].propCount <= 0);
            }
        }
		void OnClick(){
			// The count is reloaded from storage, so a stale in-memory value does not decide the
			// branch.
			GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop" + propIndex + "Count", 0);
            if (GameData.propDatas[propIndex].propCount <= 0)
            {
                // The diamond total is also reloaded from storage, with 20 as the default when
                // nothing is saved.
                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                if (GameData.diamondCount >= _data.buyCost.Value)
                {
                    // A bought prop is spent at once: propCount is left unchanged and sent along
                    // with the new diamond total.
                    GameData.diamondCount -= _data.buyCost.Value;
                    Interface.DiamondBuyProp(propIndex, GameData.propDatas[propIndex].propCount, GameData.diamondCount);
                    TalkingDataAnalytics.ItemPurchase(_data.propInfo.type, 1, _data.buyCost);
                    CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount);
                    EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, _data.buyCost.Value);
                    UpdateInfo();
                    UseAddNitro();
                }
                else
                {
                    DynamicPropController.instance.ShowDyanmicProp(propIndex);
                }
            }
            else
            {
                // The pre-decrement means the reduced count is what gets reported.
                Interface.PropCountChange(propIndex, --GameData.propDatas[propIndex].propCount);
                UpdateInfo();
                UseAddNitro();
            }
		}
		private void UseAddNitro() {
            PlayExeMessage.instance.UseAddNitro();
			btnUse.isEnabled=false;
			
			// UpdateCD runs every 0.01 s and subtracts 0.01 each time, so the fill drops from 1 to
			// 0 over about 200 calls.
			cdTime = 2f;
			sprCDTag.fillAmount = 1f;
			
			// A running repeat is cancelled first, so two schedules never tick the cooldown twice
			// as fast.
			if(IsInvoking("UpdateCD")) {
                CancelInvoke("UpdateCD");
			}
			InvokeRepeating ("UpdateCD", 0, .01f);
            if (!GameData.isInGuideScene) {
                MissionDataCollector.CollectBuyProp(1);
                TalkingDataAnalytics.ItemUse(_data.propInfo.type);
            }
		}
		
		private float cdTime = 0;
		
		public void UpdateCD(){
			cdTime -= .01f;
			
			sprCDTag.fillAmount = cdTime/2;
			
			// The check uses <= 0 because repeated float subtraction may not land exactly on 0.
			if(sprCDTag.fillAmount <= 0){
				btnUse.isEnabled = true;
				
				if(IsInvoking("UpdateCD")) {
					CancelInvoke("UpdateCD");
				}
			}
		}
    }
}

/*
 * An in-race missile button for the prop at propIndex 6, built like the nitro button but with no
 * diamond purchase path. An empty count opens the missile purchase dialog instead. In the guide
 * scene the count widgets are hidden, and a click fires only when GameData.useMissileEnable is
 * set, without spending a prop. Each use starts a 2-second cooldown that shrinks the fill sprite
 * and then re-enables the button.
 */
using UnityEngine;
using UI;

namespace UI
{
    public class UseMissileButton : MonoBehaviour
    {
        public UILabel labCount;
        public UILabel labCostCount;
        public UISprite sprCDTag;

        public UISprite sprCostIcon;
        public UIButton btnUse;
        public GameObject goBuyTip;
        public GameObject goCountInfo;

        private int propIndex = 6;
        private int tempCount = -1;
        private PropData _data;

        void OnEnable()
        {
            sprCDTag.fillAmount = 0f;
            // Price data is read one index lower than the count index in GameData.propDatas.
            _data = PropSelectedInfo.instance.propDatas[propIndex - 1];
            _data.buyCost.UpdateLabel(labCostCount);
            _data.buyCost.UpdateIcon(sprCostIcon);
            if (GameData.isInGuideScene)
            {
                // The buy tip is hidden in both branches. Only the count panel depends on the
                // guide scene.
                goBuyTip.SetActive(false);
                goCountInfo.SetActive(false);
            }
            else
            {
                goBuyTip.SetActive(false);
                goCountInfo.SetActive(true);
                UpdateInfo();
            }
        }
        void Update()
        {
            if (!GameData.isInGuideScene)
            {
                UpdateInfo();
            }
        }
        private void UpdateInfo()
        {
            if (tempCount != GameData.propDatas[propIndex].propCount)
            {
                tempCount = GameData.propDatas[propIndex].propCount;
                labCount.text = GameData.propDatas[propIndex].propCount + "";
            }
        }
        void OnClick()
        {
            if (GameData.isInGuideScene)
            {
                // In the guide, the missile is fired without reading or changing the stored count.
                if (GameData.useMissileEnable)
                {
                    GuideExeMessage.instance.CloseGuide();
                    UseMissile();
                }
            }
            else
            {
                // The saved count is reloaded before deciding between buying and using.
                GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop" + propIndex + "Count", 0);
                if (GameData.propDatas[propIndex].propCount <= 0)
                {
                    DynamicPropController.instance.ShowDyanmicMissileProp(propIndex);
                }
                else
                {
                    // The count is decremented before it is reported, and only then is the missile
                    // fired.
                    Interface.PropCountChange(propIndex, --GameData.propDatas[propIndex].propCount);
                    UpdateInfo();
                    UseMissile();
                }
            }
        }
		private void UseMissile() {
            PlayExeMessage.instance.UseMissile();
			btnUse.isEnabled=false;

			// About 200 UpdateCD calls at 0.01 s each bring cdTime from 2 to 0, and the fill
			// follows as cdTime/2.
			cdTime = 2f;
			sprCDTag.fillAmount = 1f;

			// Any running repeat is cancelled so a second use restarts the cooldown instead of
			// doubling its speed.
			if(IsInvoking("UpdateCD")) {
				CancelInvoke("UpdateCD");
			}
			InvokeRepeating ("UpdateCD", 0, .01f);
            if (!GameData.isInGuideScene)
            {
                MissionDataCollector.CollectBuyProp(1);
                TalkingDataAnalytics.ItemUse(_data.propInfo.type);
            }
		}

		private float cdTime = 0;

		public void UpdateCD(){
			cdTime -= .01f;

			sprCDTag.fillAmount = cdTime/2;

			if(sprCDTag.fillAmount <= 0){
				btnUse.isEnabled = true;

				if(IsInvoking("UpdateCD")) {
					CancelInvoke("UpdateCD");
				}
			}
		}
    }
}

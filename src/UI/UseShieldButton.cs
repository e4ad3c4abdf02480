/*
 * An in-race shield button for the prop at propIndex 3, with the same buy-or-use click flow as the
 * nitro button. Its cooldown is not timed here: each frame the fill is read from
 * GameData.useShieldCDTime over 20, and the button re-enables once that value reaches 0. A use tip
 * appears while GameData.isWarning is set and the shield is off cooldown.
 */
using UnityEngine;
using UI;

namespace UI
{
    public class UseShieldButton : MonoBehaviour
    {
        public UILabel labCount;
        public UILabel labCostCount;
        public UISprite sprCDTag;

        public UISprite sprCostIcon;
        public UIButton btnUse;
        public GameObject goBuyTip;
        public GameObject goCountInfo;
        public GameObject goUseTip;

        private int propIndex = 3;
        private int tempCount = -1;
        private PropData _data;
        private float cdTime;

        void OnEnable()
        {
            sprCDTag.fillAmount = 0f;
            _data = PropSelectedInfo.instance.propDatas[propIndex - 1];
            _data.buyCost.UpdateLabel(labCostCount);
            _data.buyCost.UpdateIcon(sprCostIcon);
            UpdateInfo();
        }
        void Update()
        {
            // UpdateCD runs every frame, even in the guide scene, so the fill always follows
            // GameData.useShieldCDTime.
            UpdateCD();
            if (!GameData.isInGuideScene)
            {
                UpdateInfo();
            }

            // The tip is shown only while a warning is active and the shield is ready. SetActive
            // is called only when the state changes.
            if (GameData.isWarning && GameData.useShieldCDTime <= 0f)
            {
                if (!goUseTip.activeSelf)
                {
                    goUseTip.SetActive(true);
                }
            }
            else if (goUseTip.activeSelf)
            {
                goUseTip.SetActive(false);
            }
        }
        private void UpdateInfo()
        {
            if (tempCount != GameData.propDatas[propIndex].propCount)
            {
                tempCount = GameData.propDatas[propIndex].propCount;
                labCount.text = GameData.propDatas[propIndex].propCount + "";
                goBuyTip.SetActive(GameData.propDatas[propIndex].propCount <= 0);
            }
        }
        void OnClick()
        {
            GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop" + propIndex + "Count", 0);
            if (GameData.propDatas[propIndex].propCount <= 0)
            {
                // The diamond total is reloaded from storage, with 20 as the default when nothing
                // is saved.
                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                if (GameData.diamondCount >= _data.buyCost.Value)
                {
                    // A bought shield is used at once, so propCount stays as read and is sent
                    // along with the new diamond total.
                    GameData.diamondCount -= _data.buyCost.Value;
                    Interface.DiamondBuyProp(propIndex, GameData.propDatas[propIndex].propCount, GameData.diamondCount);
                    TalkingDataAnalytics.ItemPurchase(_data.propInfo.type, 1, _data.buyCost);
                    CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount);
                    EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, _data.buyCost.Value);
                    UpdateInfo();
                    UseShield();
                }
                else
                {
                    DynamicPropController.instance.ShowDyanmicProp(propIndex);
                }
            }
            else
            {
                // The count is decremented before it is reported.
                Interface.PropCountChange(propIndex, --GameData.propDatas[propIndex].propCount);
                UpdateInfo();
                UseShield();
            }
        }
        private void UseShield()
        {
            PlayExeMessage.instance.UseShield();
            btnUse.isEnabled = false;
            // The next Update overwrites this fill from GameData.useShieldCDTime, so the cooldown
            // shown depends on that value.
            sprCDTag.fillAmount = 1f;

            if (!GameData.isInGuideScene)
            {
                MissionDataCollector.CollectBuyProp(1);
                TalkingDataAnalytics.ItemUse(_data.propInfo.type);
            }
        }

        public void UpdateCD()
        {
            // Dividing by 20 maps the time left to a fill, e.g. 10 gives 0.5. This method only
            // re-enables the button, while UseShield disables it.
            sprCDTag.fillAmount = GameData.useShieldCDTime / 20;
            if (sprCDTag.fillAmount <= 0)
            {
                btnUse.isEnabled = true;
            }
        }
    }
}

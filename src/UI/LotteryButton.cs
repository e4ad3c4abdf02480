/*
 * Menu entry to the lottery. Awake copies the free-draw intervals, in hours, from
 * FunctionSwitchController. OnEnable shows the red point when a free draw is due and the lottery
 * is open, sets the hot tag from the lottery switch, and shows buy tips when the selected motor is
 * in a spree. Clicks are ignored during the menu guide and show a lock dialog when the lottery is
 * closed.
 */
using UnityEngine;
using System;

namespace UI
{
    public class LotteryButton : MonoBehaviour
    {
        public static LotteryButton instance;
        public GameObject RedPoint;
        public GameObject goBuyTips;
        public GameObject goHot;
        public UILabel labTipTop;
        public UILabel labTipBottom;

        /// <summary>
        /// These are hours, multiplied by 3600 to compare against elapsed seconds.
        /// </summary>
        public float GoldFreeHour;
        public float DiamondFreeHour;

        void Awake()
        {
            GoldFreeHour = FunctionSwitchController.instance.FreeGoldLotteryTime;
            DiamondFreeHour = FunctionSwitchController.instance.FreeDiamondLotteryTime;
            instance = this;
        }

        void OnEnable()
        {
            // Each optional object is null-checked, so the component also works on buttons that
            // lack it.
            if (RedPoint != null)
            {
                if (showRedPoint() && FunctionSwitchController.instance.IsLotteryOpened)
                {
                    RedPoint.SetActive(true);
                }
                else
                {
                    RedPoint.SetActive(false);
                }
            }
            if (goHot != null)
            {
                goHot.SetActive(FunctionSwitchController.instance.IsLotteryOpened);
            }
            if (goBuyTips != null)
            {
                // SelectedMotor is used without a null check, so a motor must be selected before
                // this button is enabled.
                if (DynamicSpreeController.instance.isSpreeContainMotor(MotorShowController.instance.SelectedMotor().motorIndex))
                {
                    goBuyTips.SetActive(true);
                    labTipTop.text = XLocalization.Translator.Localize("BUYMOTORBUTTON");
                    labTipBottom.text =  XLocalization.Translator.Localize("BUYMOTORBUTTON_1");
                }
                else
                {
                    goBuyTips.SetActive(false);
                }
            }
        }

        void OnClick()
        {
            if (GameData.isShowMenuGuide)
            {
                return;
            }
            if (!FunctionSwitchController.instance.IsLotteryOpened)
            {
                DialogRootController.instance.ShowDialog(DialogType.FunctionLock);
                return;
            }
            MenuRootController.instance.ShowMenu(MenuType.LOTTERY);
        }

        private bool showRedPoint()
        {
            //读取每种抽奖最后一次请求的时间，如果有一种为0，都显示红点
            if (UserAllInfo.allInfo.lastGoldLotteryTime <= 0 ||
                UserAllInfo.allInfo.lastDiamondLotteryTime <= 0)
            {
                return true;
            }
            // For example, GoldFreeHour 24 gives 86400 seconds, so a last gold draw 25 hours ago
            // returns true.
            if ((DateTime.Now - UIInfo.GetTime(UserAllInfo.allInfo.lastGoldLotteryTime)).TotalSeconds >= GoldFreeHour * 3600f)
            {
                return true;
            }
            if ((DateTime.Now - UIInfo.GetTime(UserAllInfo.allInfo.lastDiamondLotteryTime)).TotalSeconds >= DiamondFreeHour * 3600f)
            {
                return true;
            }
            return false;
        }
    }
}

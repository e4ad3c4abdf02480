/*
 * Static helpers shared by the UI. They map game enums and ids to sprite names and localized
 * texts, convert between experience and player level, convert Unix-second timestamps to and from
 * local DateTime values, and format durations and names for labels. Most mappers fall back to a
 * default sprite or an empty string for values they don't list. ShowSeverInfo is the one helper
 * with side effects, opening the dialogs that the current controller counts call for.
 */
using UnityEngine;
using System;

namespace UI {
    public class UIInfo {
        /// <summary>
        /// Grades 0 to 5 map to D, C, B, A, S and R, so grade 3 gives Icon_Motor_Grade_A. Any other
        /// grade, including negatives, shows the D icon.
        /// </summary>
        public static void SetMotorGradeIcon(UISprite spr, int grade) {
            string spriteName = "Icon_Motor_Grade_";
            switch (grade) {
                case 0:
                    spriteName += "D";
                    break;
                case 1:
                    spriteName += "C";
                    break;
                case 2:
                    spriteName += "B";
                    break;
                case 3:
                    spriteName += "A";
                    break;
                case 4:
                    spriteName += "S";
                    break;
                case 5:
                    spriteName += "R";
                    break;
                default:
                    spriteName += "D";
                    break;
            }
            spr.spriteName = spriteName;
        }

        /// <summary>
        /// Level types without a case return an empty string rather than a default text.
        /// </summary>
        public static string GetLevelGoalDesc(LevelType type) {
            string desc = string.Empty;
            switch (type) {
                case LevelType.Classic:
                    desc = XLocalization.Translator.Localize("UI_UIINFO");
                    break;
                case LevelType.Fence:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_1");
                    break;
                case LevelType.Knockout:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_2");
                    break;
                case LevelType.Guide:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_3");
                    break;
                case	LevelType.CompetitionClassic:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_4");
                    break;
                case LevelType.CompetitionFence:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_5");
                    break;
                case LevelType.MultiplayerClassic:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_6");
                    break;
                case LevelType.MultiplayerKnockout:
                    desc = XLocalization.Translator.Localize("UI_UIINFO_7");
                    break;
            }
            return desc;
        }

        /// <summary>
        /// Covers the same types as GetLevelGoalDesc; unlisted level types give an empty name.
        /// </summary>
        public static string GetLevelTypeName(LevelType type) {
            string name = string.Empty;
            switch (type) {
                case LevelType.Classic:
                    name = XLocalization.Translator.Localize("UI_UIINFO_8");
                    break;
                case LevelType.Fence:
                    name = XLocalization.Translator.Localize("UI_UIINFO_9");
                    break;
                case LevelType.Knockout:
                    name = XLocalization.Translator.Localize("UI_UIINFO_10");
                    break;
                case LevelType.Guide:
                    name = XLocalization.Translator.Localize("UI_UIINFO_11");
                    break;
                case LevelType.CompetitionClassic:
                    name = XLocalization.Translator.Localize("UI_UIINFO_12");
                    break;
                case LevelType.CompetitionFence:
                    name = XLocalization.Translator.Localize("UI_UIINFO_13");
                    break;
                case LevelType.MultiplayerClassic:
                    name = XLocalization.Translator.Localize("UI_UIINFO_14");
                    break;
                case LevelType.MultiplayerKnockout:
                    name = XLocalization.Translator.Localize("UI_UIINFO_15");
                    break;
            }
            return name;
        }

        /// <summary>
        /// Ids 0 to 17 each have a map sprite. Ids are not grouped by theme: 12, 13 and 14 are the
        /// third Snow, Dust and Mountain maps. Any other id falls back to Bridge_1.
        /// </summary>
        public static string GetLevelMapSpriteByMapId(int Id) {
            string name = "Icon_Map_";
            switch (Id) {
                case 0:
                    name += "Bridge_1";
                    break;
                case 1:
                    name += "Bridge_2";
                    break;
                case 2:
                    name += "Bridge_3";
                    break;
                case 3:
                    name += "City_1";
                    break;
                case 4:
                    name += "City_2";
                    break;
                case 5:
                    name += "City_3";
                    break;
                case 6:
                    name += "Snow_1";
                    break;
                case 7:
                    name += "Snow_2";
                    break;
                case 8:
                    name += "Dust_1";
                    break;
                case 9:
                    name += "Dust_2";
                    break;
                case 10:
                    name += "Mountain_1";
                    break;
                case 11:
                    name += "Mountain_2";
                    break;
                case 12:
                    name += "Snow_3";
                    break;
                case 13:
                    name += "Dust_3";
                    break;
                case 14:
                    name += "Mountain_3";
                    break;
                case 15:
                    name += "Space_1";
                    break;
                case 16:
                    name += "Space_2";
                    break;
                case 17:
                    name += "Space_3";
                    break;
                default:
                    name += "Bridge_1";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Most cases end with "[-]", the NGUI tag that restores the previous text color. exeCount
        /// is a count for most tasks, a motor id for UseMotor, a weapon index for UseWeapon and a
        /// time for LimitTime. Unlisted task types return an empty string.
        /// </summary>
        public static string GetTaskInfo(LevelTask task) {
            string taskInfo = string.Empty;
            switch (task.type) {
                case TaskType.NoDamage:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_16");
                    break;
                case TaskType.Spiral:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_17") + task.exeCount + "[-]";
                    break;
                case TaskType.Roller:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_18")+ task.exeCount + "[-]";
                    break;
                case TaskType.Knocked:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_19") + task.exeCount + "[-]";
                    break;
                case TaskType.GetCoin:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_20") + task.exeCount + "[-]";
                    break;
                case TaskType.UseMotor:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_21") + MotorShowController.instance.GetMotorDataFromBack(task.exeCount).motorName + ">[-]";
                    break;
                case TaskType.LimitTime:
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_22") + CommonUtil.GetFormatTime(task.exeCount) + "[-]";
                    break;
                case TaskType.UseWeapon:
                    // exeCount is used directly as a list index here, so it has to lie within the
                    // weapons list.
                    taskInfo = XLocalization.Translator.Localize("UI_UIINFO_23") + WeaponSelectController.instance.weapons[task.exeCount].weaponName + ">[-]";
                    break;
            }
            return taskInfo;
        }

        /// <summary>
        /// StartSprint and RevivalSprint put info.value between a prefix and the same suffix text,
        /// and Performance appends it with a percent sign. Unlisted prop types get a generic text.
        /// </summary>
        public static string GetPropDescription(PropInfo info) {
            string propDescription = string.Empty;
            switch (info.type) {
                case PropType.Roll:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_24");
                    break;
                case PropType.StartSprint:
                    propDescription = XLocalization.Translator.Localize("COMMONUTIL_44") + info.value + XLocalization.Translator.Localize("UI_UIINFO_25");
                    break;
                case PropType.Reserve:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_26");
                    break;
                case PropType.Shield:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_27");
                    break;
                case PropType.RevivalSprint:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_28") + info.value + XLocalization.Translator.Localize("UI_UIINFO_25");
                    break;
                case PropType.Performance:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_29") + info.value + "%";
                    break;
                case PropType.Missile:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_30");
                    break;
                case PropType.AddNitrogen:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_31");
                    break;
                default:
                    propDescription = XLocalization.Translator.Localize("UI_UIINFO_32");
                    break;
            }
            return propDescription;
        }

        /// <summary>
        /// Inverts GetMinExpByLevel, where level L starts at 15·L(L+1)/2 exp, by solving the
        /// quadratic: L = sqrt(2·exp/15 + 0.25) − 0.5, cut to an integer. For exp 45, sqrt(6.25) =
        /// 2.5 and 2.5 − 0.5 = 2. Exp 44 gives about 1.97, so level 1.
        /// </summary>
        public static int GetUserLevelByExe(float exp) {
            return (int) (Mathf.Sqrt(2 * (exp / 15) + 0.25f) - 0.5f);
        }

        /// <summary>
        /// Total exp needed to reach a level, with each step 15 larger than the last: 0, 15, 45 and
        /// 90 for levels 0 to 3.
        /// </summary>
        public static float GetMinExpByLevel(int level) {
            return 15f * level * (level + 1f) / 2f;
        }

        /// <summary>
        /// Exp between two levels; from level 1 to level 3 it is 90 − 15 = 75. A reversed pair
        /// gives a negative gap.
        /// </summary>
        public static float GetGapExpByLevel(int before, int after) {
            return GetMinExpByLevel(after) - GetMinExpByLevel(before);
        }

        /// <summary>
        /// Rank 1 earns 8 exp and each lower place one less, so rank 9 earns 0 and ranks past 9
        /// give negative values.
        /// </summary>
        public static float GetExpByRank(int rank) {
            return 9 - rank;
        }

        //恭喜获得的道具
        public static string GetPropWeaponSpriteNameByLotteryType(LotteryAwardType type) {
            string spriteName;
            switch (type) {
                case LotteryAwardType.Coin:
                    spriteName = "Icon_UI_More_Gold";
                    break;
                case LotteryAwardType.Diamond:
                    spriteName = "Icon_UI_More_Gem";
                    break;
                case LotteryAwardType.Weapon_Cactus:
                    spriteName = "Icon_Weapon_Cactus_Small";
                    break;
                case LotteryAwardType.Weapon_Chain:
                    spriteName = "Icon_Weapon_Chain_Small";
                    break;
                case LotteryAwardType.Weapon_Bat:
                    spriteName = "Icon_Weapon_Bat_Small";
                    break;
                case LotteryAwardType.Missile:
                    spriteName = "Icon_Prop_Missile";
                    break;
                case LotteryAwardType.Reserve_Doubled:
                    spriteName = "Icon_Prop_Reserve_Doubled";
                    break;
                case LotteryAwardType.RevivalSprint:
                    spriteName = "Icon_Prop_RevivalSprint";
                    break;
                case LotteryAwardType.Shield:
                    spriteName = "Icon_Prop_Shield";
                    break;
                case LotteryAwardType.StartSprint:
                    spriteName = "Icon_Prop_StartSprint";
                    break;
                case LotteryAwardType.Performance:
                    spriteName = "Icon_Prop_Performance";
                    break;
                case LotteryAwardType.AddNitrogen:
                    spriteName = "Icon_Prop_Nitrogen";
                    break;
                default:
                    spriteName = "Icon_UI_More_Gold";
                    break;
            }
            return spriteName;
        }

        /// <summary>
        /// Gives each lottery type the same pairing as the sprite helper, but with localized names,
        /// many of them reused COMMONUTIL keys. Unknown types read as Coin.
        /// </summary>
        public static string GetPropWeaponLabelByLotteryType(LotteryAwardType type) {
            string label = string.Empty ;
            switch (type) {
                case LotteryAwardType.Coin:
                    label = XLocalization.Translator.Localize("UI_UIINFO_33");
                    break;
                case LotteryAwardType.Diamond:
                    label = XLocalization.Translator.Localize("UI_UIINFO_34");
                    break;
                case LotteryAwardType.Weapon_Cactus:
                    label = XLocalization.Translator.Localize("COMMONUTIL_50");
                    break;
                case LotteryAwardType.Weapon_Chain:
                    label = XLocalization.Translator.Localize("COMMONUTIL_51");
                    break;
                case LotteryAwardType.Weapon_Bat:
                    label = XLocalization.Translator.Localize("COMMONUTIL_52");
                    break;
                case LotteryAwardType.Missile:
                    label = XLocalization.Translator.Localize("UI_UIINFO_35");
                    break;
                case LotteryAwardType.AddNitrogen:
                    label = XLocalization.Translator.Localize("COMMONUTIL_49");
                    break;
                case LotteryAwardType.Reserve_Doubled:
                    label = XLocalization.Translator.Localize("COMMONUTIL_45");
                    break;
                case LotteryAwardType.RevivalSprint:
                    label = XLocalization.Translator.Localize("COMMONUTIL_47");
                    break;
                case LotteryAwardType.Shield:
                    label = XLocalization.Translator.Localize("COMMONUTIL_46");
                    break;
                case LotteryAwardType.StartSprint:
                    label = XLocalization.Translator.Localize("COMMONUTIL_44");
                    break;
                case LotteryAwardType.Performance:
                    label = XLocalization.Translator.Localize("COMMONUTIL_48");
                    break;
                default:
                    label = XLocalization.Translator.Localize("UI_UIINFO_33");
                    break;
            }
            return label;
        }

        /// <summary>
        /// Takes whole seconds since the Unix epoch as a decimal string. Appending seven zeros
        /// multiplies by 10,000,000, turning seconds into 100-nanosecond ticks, so "60" adds one
        /// minute. Non-numeric text makes long.Parse throw.
        /// </summary>
        public static DateTime GetTime(string timeStamp) {
            // The base is the Unix epoch passed through the current time zone's ToLocalTime, so
            // the results are local times.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }

        /// <summary>
        /// Gives the same result as the string overload, but takes the seconds as a number with no
        /// parsing.
        /// </summary>
        public static DateTime GetTime(long timeStamp) {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return dtStart.AddSeconds(timeStamp);
        }

        //显示服务器的各种信息
        public static void ShowSeverInfo() {
            // Opens the login spree point first, then the event center and notices if there are
            // any, then popup ads. When there are no popup-dialog ads, the unused ad images are
            // deleted instead.
            DynamicSpreeController.instance.ShowSpreeByPointIndex((int)SpreePointIndex.Login, 0);
            if (EventController.instance.GetEventCount() > 0) {
                DialogRootController.instance.ShowDialog(DialogType.EventCenter);
            }
            if (NoticeController.instance.GetNoticeCount() > 0) {
                DialogRootController.instance.ShowDialog(DialogType.NoticeInfo);
            }

            if (PopupAdsController.instance.GetAdsCount(PopupAdsPos.PopupDialog) > 0)
                DialogRootController.instance.ShowDialog(DialogType.PopAds);
            else PopupAdsController.instance.DeleteUselessImage();
        }

        //时间差都转换成字符串
        public static string GetFullFormatTime(TimeSpan sub) {
            // Shows units from the largest nonzero one down and drops seconds. A span of 1 day, 0
            // hours and 5 minutes still lists the zero hours, while 40 seconds gives "0" plus the
            // minutes text.
            string FullFormatTime = string.Empty;
            if (sub.Days == 0) {
                if (sub.Hours == 0) {
                    FullFormatTime = sub.Minutes.ToString() + XLocalization.Translator.Localize("UI_UIINFO_36");
                }
                else {
                    FullFormatTime = sub.Hours.ToString() + XLocalization.Translator.Localize("UI_UIINFO_37") + sub.Minutes.ToString() + XLocalization.Translator.Localize("UI_UIINFO_36");
                }
                
            }
            else {
                FullFormatTime = sub.Days.ToString() + XLocalization.Translator.Localize("UI_UIINFO_38") + sub.Hours.ToString() + XLocalization.Translator.Localize("UI_UIINFO_37") + sub.Minutes.ToString() + XLocalization.Translator.Localize("UI_UIINFO_36");
            }
            return FullFormatTime;
        }

        public static bool CheckEmail(string mail) {
            // Allows optional whitespace around the address. It expects a local part of letters,
            // digits, underscore and hyphen with optional dot-separated word parts, then one or
            // more domain labels, then a final suffix of 2 to 5 word characters.
            System.Text.RegularExpressions.Regex expReg = new System.Text.RegularExpressions.Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
            return expReg.IsMatch(mail);
        }

        //判断字符串是否为空
        public static bool IsStringEmpty(string s) {
            // Only ordinary spaces are removed, so a string of spaces counts as empty but one
            // containing tabs or newlines does not. Null also counts as empty.
            if (!string.IsNullOrEmpty(s)) {
                s = s.Replace(" ", string.Empty);
            }
            return string.IsNullOrEmpty(s);
        }


        /// <summary>
        /// Builds the sprite name by appending the number, so rank 3 gives Label_Num_3. The head
        /// and motor icon helpers below work the same way.
        /// </summary>
        public static string GetRankSpriteName(int rank) {
            return "Label_Num_" + rank;
        }

        public static string GetHeadIconName(int id) {
            return "Icon_Head_" + id;
        }

        public static string GetMotorIconName(int id) {
            return "Icon_Motor_" + id;
        }

        /// <summary>
        /// Diamond and lottery prices share the gem icon, and yuan and month-card prices share the
        /// yuan icon. Any other type keeps the gem default.
        /// </summary>
        public static string GetCostIconName(CostType type) {
            string costIcon = "Icon_UI_Gem";
            switch (type) {
                case CostType.Gold:
                    costIcon = "Icon_UI_Gold";
                    break;
                case CostType.Diamond:
                case CostType.Lottery:
                    costIcon = "Icon_UI_Gem";
                    break;
                case CostType.Yuan:
                case CostType.MonthCard:
                    costIcon = "Icon_UI_Yuan";
                    break;
            }
            return costIcon;
        }

        /// <summary>
        /// Reverses GetTime(long): it counts the seconds from the locally converted epoch to the
        /// given time, and the cast drops the fraction, so a time 90.7 seconds later gives 90.
        /// </summary>
        public static long ConvertDateTimeLong(System.DateTime time) {
            long result;
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            TimeSpan toNow = time - startTime;
            result = (long)toNow.TotalSeconds;
            return result;
        }


        public static string GetNickName() {
            // An empty nickname is replaced by a localized prefix plus the last three characters
            // of the username, so this path needs a username of at least three characters.
            return UserAllInfo.allInfo.nickname.Equals(string.Empty) ? XLocalization.Translator.Localize("UI_UIINFO_39") + UserAllInfo.allInfo.username.Substring(UserAllInfo.allInfo.username.Length - 3, 3) : UserAllInfo.allInfo.nickname;
        }
    }
}

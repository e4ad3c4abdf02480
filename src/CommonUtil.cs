/*
 * Static helpers for saved player data, reward handling and display text. Every typed Set/Get pair
 * turns its value into a string and goes through SetDataString and GetDataString. These store
 * under the name StringEncryption.GetMd5_16 returns for the key, with the value passed through
 * EncryptDES. The reward methods share one set of integer award types: getRewardByType builds the
 * label, getRewardSpriteName picks the icon, and setLocalRewardByType grants the reward into
 * GameData, mirrors it into UserAllInfo.allInfo and saves it through the same store. The
 * permission helpers turn a code string into motor ids or a description, reusing
 * GetMotorNameByMotorId.
 */
using UnityEngine;

public class CommonUtil {
    /// <summary>
    /// Used for every EncryptDES and DecryptDES call here, so values saved under one key can't be
    /// read back after it changes.
    /// </summary>
    private const string encryptKey = "Readyuny";
    public static void SetDataString(string key, string value, bool isSave = true)
    {
        // Both the pref name and the value are transformed, so reads must go through GetDataString
        // with the same plain key. isSave false leaves the write for a later PlayerPrefs.Save.
        PlayerPrefs.SetString(StringEncryption.GetMd5_16(key), StringEncryption.EncryptDES(value, encryptKey));
        if (isSave) PlayerPrefs.Save();
    }
    public static string GetDataString(string key, string defaultValue)
    {
        // An empty result means nothing is stored under this key, and the caller's default is
        // returned without decrypting.
        string s = PlayerPrefs.GetString(StringEncryption.GetMd5_16(key), string.Empty);
        if (s.Equals(string.Empty))
            return defaultValue;
        else
            return StringEncryption.DecryptDES(s, encryptKey);
    }
    public static void SetDataInt(string key, int value, bool isSave = true)
    {
        // Concatenation stores the number as its decimal text; GetDataInt parses it back.
        SetDataString(key, value + string.Empty, isSave);
    }
    public static int GetDataInt(string key, int defaultValue)
    {
        // Asking with an empty default lets a missing key be told apart, so the int default is
        // used; stored text that int.Parse can't read throws.
        string intStr = GetDataString(key, string.Empty);
        if (intStr.Equals(string.Empty))
            return defaultValue;
        else
            return int.Parse(intStr);
    }
    public static void SetDataLong(string key, long value, bool isSave = true)
    {
        SetDataString(key, value + string.Empty, isSave);
    }
    public static long GetDataLong(string key, long defaultValue)
    {
        string longStr = GetDataString(key, string.Empty);
        if (longStr.Equals(string.Empty))
            return defaultValue;
        else
            return long.Parse(longStr);
    }
    public static void SetDataBool(string key, bool value)
    {
        // Unlike the int and long setters, this one always saves at once. The text comes from
        // bool.ToString and is read back with bool.Parse.
        SetDataString(key, value + string.Empty);
    }
    public static bool GetDataBool(string key, bool defaultValue)
    {
        string b = GetDataString(key, string.Empty);
        if (b.Equals(string.Empty))
            return defaultValue;
        else
            return bool.Parse(b);
    }
    public static void SetDataFloat(string key, float value)
    {
        // Always saves at once. Both this conversion and float.Parse use the current culture, so a
        // value reads back as saved only while that culture is the same.
        SetDataString(key, value + string.Empty);
    }
    public static float GetDataFloat(string key, float defaultValue)
    {
        string s = GetDataString(key, string.Empty);
        if (s.Equals(string.Empty))
            return defaultValue;
        else
            return float.Parse(s);
    }
    public static void SetDataDouble(string key, double value)
    {
        // Always saves at once, with the same culture rule as the float pair.
        SetDataString(key, value + string.Empty);
    }
    public static double GetDataDouble(string key, double defaultValue)
    {
        string s = GetDataString(key, string.Empty);
        if (s.Equals(string.Empty))
            return defaultValue;
        else
            return double.Parse(s);
    }
    /// <summary>
    /// Numbers 1 to 10 each get their own localized string; any other number, including 0 and
    /// negatives, gives an empty string.
    /// </summary>
    public static string GetChineseNum(int num)
    {
        string returnClass = string.Empty;
        switch (num)
        {
            case 1:
                returnClass = XLocalization.Translator.Localize("COMMONUTIL");
                break;
            case 2:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_1");
                break;
            case 3:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_2");
                break;
            case 4:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_3");
                break;
            case 5:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_4");
                break;
            case 6:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_5");
                break;
            case 7:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_6");
                break;
            case 8:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_7");
                break;
            case 9:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_8");
                break;
            case 10:
				returnClass = XLocalization.Translator.Localize("COMMONUTIL_9");
                break;
            default:
                break;
        }
        return returnClass;
    }
    public static string GetFormatTime(float time)
    {
        // Minutes and seconds come from the whole part of time, milliseconds from the fraction.
        // E.g. 75.5 gives minute "1", second "15", fh "500", formatted as "01:15.500".
        string minute = (int)time / 60 + string.Empty;
        string second = (int)time % 60 + string.Empty;
        string fh = string.Empty + (int)((time - (int)time) * 1000); ;


        // Pads milliseconds to three digits: 5 becomes "005" and 50 becomes "050".
        if (fh.Length < 2)
            fh = "00" + fh;
        else if (fh.Length < 3)
            fh = "0" + fh;

        // Only pads to two digits, so 100 minutes or more shows every digit.
        if (minute.Length < 2)
            minute = "0" + minute;
        if (second.Length < 2)
            second = "0" + second;

        return minute + ":" + second + "." + fh;
    }

    /// <summary>
    /// 根据概率轮盘获取中奖奖项
    /// </summary>
    public static int ChooseProbabilities(int[] probs)
    {
        // Entries are weights, not percentages; the total can be any size.
        int sum = 0;
        foreach (int i in probs)
            sum += i;
        // Unity's Random.value can reach 1.0, so choice ranges from 0 up to and including sum.
        int choice = (int)(Random.value * sum);

        // Walks the weights, removing each from choice until it falls inside one. E.g. weights
        // {10,30,60} with choice 35: 35 is not under 10, so choice becomes 25, and 25 < 30 returns
        // index 1. A zero weight is never picked here.
        for (int i = 0; i < probs.Length; ++i)
        {
            if (choice < probs[i])
                return i;
            choice -= probs[i];
        }
        // Reached when choice equals sum, which picks the last index. An empty array also lands
        // here, with sum 0, and returns -1.
        return probs.Length - 1;
    }
    /// <summary>
    /// 判断数组中是否包含某值
    /// </summary>
    public static bool IsIntArrayContain(int[] array, int value)
    {
        // Linear scan that stops at the first match.
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] == value)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 根据车id获取车的名字
    /// </summary>
    public static string GetMotorNameByMotorId(int motorId)
    {
        string motorName;
        // Ids 0 to 14 each have a name; any other id, including negatives, gets the shared default
        // text.
        switch (motorId)
        {
            case 0:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_10");
                break;
            case 1:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_11");
                break;
            case 2:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_12");
                break;
            case 3:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_13");
                break;
            case 4:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_14");
                break;
            case 5:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_15");
                break;
            case 6:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_16");
                break;
            case 7:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_17");
                break;
            case 8:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_18");
                break;
            case 9:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_19");
                break;
            case 10:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_20");
                break;
            case 11:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_21");
                break;
            case 12:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_22");
                break;
            case 13:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_23");
                break;
            case 14:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_24");
                break;
            default:
				motorName = XLocalization.Translator.Localize("COMMONUTIL_25");
                break;
        }
        return motorName;
    }
    /// <summary>
    /// 根据奖励类型和数量获取奖励字符串
    /// </summary>
    public static string getRewardByType(int awardType, int awardCount)
    {
        string rewardStr;
        // The case order is not significant; type 13 sits among the prop types and is handled the
        // same way. Types 2 to 10 and 13 place the count between the item label and the shared
        // COMMONUTIL_29 text.
        switch (awardType)
        {
            case 0:	//金币
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_26") + awardCount;
                break;
            case 1:	//钻石
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_27") + awardCount;
                break;
            case 2:	//导弹
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_28") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 3:	//起步加速
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_30") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 4:	//转速翻倍
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_31") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 5:	//车子护盾
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_32") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 6:	//复活加速
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_33") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 7:	//极速转换
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_34") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 13:	//加速
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_35") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 8:	//机械臂
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_36") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 9:	//链锤
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_37") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 10:	//球棒
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_38") + awardCount + XLocalization.Translator.Localize("COMMONUTIL_29");
                break;
            case 11:	//车
                // For the motor type awardCount is a motor id, not a quantity.
                rewardStr = GetMotorNameByMotorId(awardCount);
                break;
            case 12:	//赛季
				// awardCount goes through GetChineseNum, so only 1 to 10 put a number between the
				// two texts; other counts leave it empty.
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_39") + GetChineseNum(awardCount) + XLocalization.Translator.Localize("COMMONUTIL_40");
                break;
            default:
				// Unknown types get one fixed text with no count.
				rewardStr = XLocalization.Translator.Localize("COMMONUTIL_41");
                break;
        }
        return rewardStr;
    }
    /// <summary>
    /// 根据奖励类型和数量发放奖励并保存
    /// </summary>
    public static void setLocalRewardByType(int awardType, int awardCount)
    {
        // Each case updates GameData first, copies the new value into UserAllInfo.allInfo, saves
        // it and then reports to TalkingDataAnalytics. Unknown award types change nothing.
        switch (awardType)
        {
            case 0:	//金币
				// Gold is reloaded from storage, with 500 if none is saved, before the award is
				// added. Any unsaved in-memory change to GameData.goldCount is replaced by the
				// stored value.
				GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
				TalkingDataAnalytics.CurrencyReward(awardCount, true, XLocalization.Translator.Localize("COMMONUTIL_42"));
                GameData.goldCount += awardCount;
                UserAllInfo.allInfo.gold = GameData.goldCount;
                CommonUtil.SetDataInt("GoldCount", GameData.goldCount);
                break;
            case 1:	//钻石
				// Same reload-then-add pattern as gold, with 20 as the default when nothing is
				// saved.
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                TalkingDataAnalytics.CurrencyReward(awardCount, false,XLocalization.Translator.Localize("COMMONUTIL_42"));
                GameData.diamondCount += awardCount;
                UserAllInfo.allInfo.diamond = GameData.diamondCount;
                CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount);
                break;
            case 2:	//导弹
                // Award types map to prop slots as 2→6, 3→1, 4→2, 5→3, 6→4, 7→5 and 13→7. Prop
                // counts are not reloaded; the in-memory count is incremented and saved as
                // "Prop{slot}Count".
                GameData.propDatas[6].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[6].propCount = GameData.propDatas[6].propCount;
				CommonUtil.SetDataInt("Prop" + 6 + "Count", GameData.propDatas[6].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_43"),awardCount,null);
                break;
            case 3:	//起步加速
                GameData.propDatas[1].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[1].propCount = GameData.propDatas[1].propCount;
				CommonUtil.SetDataInt("Prop" + 1 + "Count", GameData.propDatas[1].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_44"),awardCount,null);
                break;
            case 4:	//转速翻倍
                GameData.propDatas[2].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[2].propCount = GameData.propDatas[2].propCount;
				CommonUtil.SetDataInt("Prop" + 2 + "Count", GameData.propDatas[2].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_45"),awardCount,null);
                break;
            case 5:	//车子护盾
                GameData.propDatas[3].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[3].propCount = GameData.propDatas[3].propCount;
				CommonUtil.SetDataInt("Prop" + 3 + "Count", GameData.propDatas[3].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_46"),awardCount,null);
                break;
            case 6:	//复活加速
                GameData.propDatas[4].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[4].propCount = GameData.propDatas[4].propCount;
				CommonUtil.SetDataInt("Prop" + 4 + "Count", GameData.propDatas[4].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_47"),awardCount,null);
                break;
            case 7:	//极速转换
                GameData.propDatas[5].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[5].propCount = GameData.propDatas[5].propCount;
				CommonUtil.SetDataInt("Prop" + 5 + "Count", GameData.propDatas[5].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_48"),awardCount,null);
                break;
            case 13:	//加速
                GameData.propDatas[7].propCount += awardCount;
                UserAllInfo.allInfo.propDatas[7].propCount = GameData.propDatas[7].propCount;
				CommonUtil.SetDataInt("Prop" + 7 + "Count", GameData.propDatas[7].propCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_49"),awardCount,null);
                break;
            case 8:	//机械臂
                // Weapon types map as 8→3, 9→2 and 10→1, saved as "Weapon{slot}Count" from the
                // in-memory count.
                GameData.weaponDatas[3].weaponCount += awardCount;
                UserAllInfo.allInfo.weaponDatas[3].weaponCount = GameData.weaponDatas[3].weaponCount;
				CommonUtil.SetDataInt("Weapon" + 3 + "Count", GameData.weaponDatas[3].weaponCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_50"),awardCount,null);
                break;
            case 9:	//链锤
                GameData.weaponDatas[2].weaponCount += awardCount;
                UserAllInfo.allInfo.weaponDatas[2].weaponCount = GameData.weaponDatas[2].weaponCount;
				CommonUtil.SetDataInt("Weapon" + 2 + "Count", GameData.weaponDatas[2].weaponCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_51"),awardCount,null);
                break;
            case 10:	//球棒
                GameData.weaponDatas[1].weaponCount += awardCount;
                UserAllInfo.allInfo.weaponDatas[1].weaponCount = GameData.weaponDatas[1].weaponCount;
				CommonUtil.SetDataInt("Weapon" + 1 + "Count", GameData.weaponDatas[1].weaponCount);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_52"),awardCount,null);
                break;
            case 11:	//车
                // awardCount is the motor index here. The chained assignment clears isLock in
                // GameData and in the UserAllInfo copy, and the saved "Motor{n}Lock" flag follows.
                UserAllInfo.allInfo.motorDatas[awardCount].isLock = GameData.motorDatas[awardCount].isLock = false;
				CommonUtil.SetDataBool("Motor" + awardCount + "Lock", GameData.motorDatas[awardCount].isLock);
				TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_53")+(string)MotorShowController.instance.GetMotorDataFromBack(awardCount).motorName,1,null);
                break;
            case 12:	//赛季
                // Unlocks seasons 0 to awardCount-1 with the first level of each. E.g. awardCount
                // 2 unlocks seasons 0 and 1 and level 0 of both. Seasons from awardCount upward
                // are left as they are.
                for (int i = 0; i < awardCount; i++ )
                {
                    UserAllInfo.allInfo.seasonDatas[i].isLock = GameData.seasonDatas[i].isLock = false;
					CommonUtil.SetDataBool("Season" + i + "Lock", false);
					TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_54")+i+"L:0",1,null);
                    
                    UserAllInfo.allInfo.seasonDatas[i].levelDatas[0].isLock = GameData.seasonDatas[i].levelDatas[0].isLock = false;
					CommonUtil.SetDataBool("Season" + i + "Level" + 0 + "Lock", false);
					TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_55")+i,1,null);

                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 根据奖励类型获取奖励图标名称
    /// </summary>
    public static string getRewardSpriteName(int awardType, int count)
    {
        string rewardSpriteName;
        // Sprite names must exist in the UI atlas; only the motor case uses count, as the motor
        // id.
        switch (awardType)
        {
            case 0:	//金币
                rewardSpriteName = "Icon_UI_More_Gold";
                break;
            case 1:	//钻石
                rewardSpriteName = "Icon_UI_More_Gem";
                break;
            case 2:	//导弹
                rewardSpriteName = "Icon_Prop_Missile";
                break;
            case 3:	//起步加速
                rewardSpriteName = "Icon_Prop_StartSprint";
                break;
            case 4:	//转速翻倍
                rewardSpriteName = "Icon_Prop_Reserve_Doubled";
                break;
            case 5:	//车子护盾
                rewardSpriteName = "Icon_Prop_Shield";
                break;
            case 6:	//复活加速
                rewardSpriteName = "Icon_Prop_RevivalSprint";
                break;
            case 7:	//极速转换
                rewardSpriteName = "Icon_Prop_Performance";
                break;
            case 13:	//加速
                rewardSpriteName = "Icon_Prop_Nitrogen";
                break;
            case 8:	//机械臂
                rewardSpriteName = "Icon_Weapon_Cactus_Small";
                break;
            case 9:	//链锤
                rewardSpriteName = "Icon_Weapon_Chain_Small";
                break;
            case 10:	//球棒
                rewardSpriteName = "Icon_Weapon_Bat_Small";
                break;
            case 11:	//车
                rewardSpriteName = UI.UIInfo.GetMotorIconName(count);
                break;
            default:
                // Season rewards (type 12) and unknown types both get this generic icon.
                rewardSpriteName = "Icon_Top_Spree";
                break;
        }
        return rewardSpriteName;
    }
    /// <summary>
    /// 根据motorPermission字符串获取权限车辆ID集合
    /// </summary>
    public static int[] getMotorsByPermission(string permissionCode)
    {
        int code = 0;
        int[] value = null;
        // Letter grades are tried only when the code is not an integer. A null or empty code also
        // fails the parse and lands in the letter switch.
        if (!int.TryParse(permissionCode, out code))
        {
            switch (permissionCode)
            {
                // The six grade groups split ids 0 to 14 with no overlap, so each id belongs to
                // one grade.
                case "D":
                    value = new int[2] { 0, 1 };
                    break;
                case "C":
                    value = new int[3] { 2, 3, 4 };
                    break;
                case "B":
                    value = new int[2] { 5, 6 };
                    break;
                case "A":
                    value = new int[3] { 7, 8, 11 };
                    break;
                case "S":
                    value = new int[3] { 9, 10, 12 };
                    break;
                case "R":
                    value = new int[2] { 13, 14 };
                    break;
                default:
                    // Any other text gets every motor id 0 to 14.
                    value = new int[15] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
                    break;
            }
        }
        else if (code < 0)
        {
            // A negative number also means every motor.
            value = new int[15] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
        }
        else if (code <= 14)
        {
            // A number from 0 to 14 names a single motor.
            value = new int[1] { code };
        }
        else
        {
            // Numbers above 14 give a one-element array holding 0; e.g. "20" yields {0}.
            value = new int[1];
        }
        return value;
    }
    /// <summary>
    /// 根据权限编号获取权限描述
    /// </summary>
    public static string getAccessPermissionBypermissionCode(string permissionCode)
    {
        int code = 0;
        string accessStr = null;
        if (!int.TryParse(permissionCode, out code))
        {
			// Non-numeric codes are shown as the code text followed by a localized suffix, e.g.
			// "A" plus that suffix.
			accessStr = permissionCode + XLocalization.Translator.Localize("COMMONUTIL_56");
        }
        else if (code < 0)
        {
			accessStr = XLocalization.Translator.Localize("COMMONUTIL_57");
        }
        else
        {
            // Any non-negative number becomes a motor name, so numbers above 14 get
            // GetMotorNameByMotorId's default text.
            accessStr = GetMotorNameByMotorId(code);
        }
        return accessStr;
    }

}

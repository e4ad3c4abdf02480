/*
 * Holds one task inside an event, its reward list and its claim state. UpdateData fills the task
 * from a JSON token; the type, required count and award map come from the token. Progress and
 * completion are worked out live from GameData or motor data each time they are read. RewardInfo
 * builds a key-to-total map, where each entry is the player's current amount plus the reward.
 * GetReward applies each reward to GameData, UserAllInfo and local storage, and logs it. Reward
 * item ids 0 to 11 and 13 are handled, and any other id is ignored by both.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using XLocalization;

namespace UI
{
    public class EventContentItem
    {
        public int eventId;             //活动内容关联的活动Id
        public int contentId;           //活动内容Id
        public bool isReceived;         //活动内容的奖励是否已经领取
        public EventContentType itemType;     //活动内容类型
        /// <summary>
        /// Keyed by position in the award JSON (0, 1, 2 and so on), not by item id.
        /// </summary>
        public Dictionary<int, EventRewardItem> items;  //活动奖励集合

        /// <summary>
        /// Stays -1 until UpdateData parses a count, and UpdateData sets it back to -1 when given
        /// null. For the motor types it holds a motor index, not a count.
        /// </summary>
        public int needCount = -1;              //活动内容的需求数量(如需要拥有多少摩托车)

        private EventRewardItem tempRewardItem;
        private JObject tempAward;
        private int tempIndex;        //遍历索引
        private int finishCount;            //完成的数量
        private Dictionary<string, int> rewardInfo;
        private bool isFinished;

        /// <summary>
        /// 完成的数量
        /// </summary>
        public int FinishCount
        {
            get
            {
                // AddUpStar uses the total star count, UnLockMotor gives 1 or 0, and
                // UpdateMaxMotor gives 20 minus the remaining upgrades (5 remaining gives 15).
                // Other types return whatever was last assigned through the setter.
                switch (itemType)
                {
                    case EventContentType.AddUpStar:
                        finishCount = GameData.allStarCount;
                        break;
                    case EventContentType.UnLockMotor:
                        finishCount = MotorShowController.instance.GetMotorDataFromBack(needCount).isLock ? 0 : 1;
                        break;
                    case EventContentType.UpdateMaxMotor:
                        finishCount = 20 - MotorShowController.instance.GetMotorDataFromBack(needCount).remainUpdateCount();
                        break;
                }
                return finishCount;
            }
            set { finishCount = value; }
        }

        /// <summary>
        /// 是否已经完成
        /// </summary>
        public bool IsFinished
        {
            get
            {
                // The motor types check the motor directly. Every other type compares FinishCount
                // with needCount, so 12 stars against a need of 10 counts as finished.
                switch (itemType)
                {
                    case EventContentType.UnLockMotor:
                        isFinished = !MotorShowController.instance.GetMotorDataFromBack(needCount).isLock;
                        break;
                    case EventContentType.UpdateMaxMotor:
                        isFinished = MotorShowController.instance.GetMotorDataFromBack(needCount).remainUpdateCount() == 0;
                        break;
                    default:
                        isFinished = FinishCount >= needCount;
                        break;
                }
                return isFinished;
            }
        }

        /// <summary>
        /// 活动是否已经开始
        /// </summary>
        public bool IsStarted
        {
            // Looks the event up by eventId, so the event must already be in
            // EventController.eventDatas.
            get { return EventController.instance.eventDatas[eventId].IsStarted; }
        }

        /// <summary>
        /// 本次活动中是否有活动内容需要被领取
        /// </summary>
        public bool HasNeedReceived
        {
            get
            {
                // Claimable only while the event is running, the task is done and the reward has
                // not yet been taken.
                return IsStarted && IsFinished && !isReceived;
            }
        }

        #region 奖励情况

        /// <summary>
        /// 奖励类型里包含的品类以及数量(包括了金币钻石)
        /// </summary>
        /// <value>The reward info.</value>
        public Dictionary<string, int> RewardInfo
        {
            get
            {
                // A new map is built on every read. For the first entry of each kind the value is
                // the current holding plus the reward, and later entries of the same kind add only
                // their count.
                rewardInfo = new Dictionary<string, int>();
                foreach (EventRewardItem rewardItem in items.Values)
                {
                    switch (rewardItem.itemId)
                    {
                        case 0:
                            if (rewardInfo.ContainsKey("g"))
                                rewardInfo["g"] += rewardItem.count;
                            else
                            {
                                // Reading this property also refreshes GameData.goldCount from
                                // storage, which is a side effect of the getter.
                                GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                                rewardInfo.Add("g", GameData.goldCount + rewardItem.count);
                            }
                            break;
                        case 1:
                            if (rewardInfo.ContainsKey("d"))
                                rewardInfo["d"] += rewardItem.count;
                            else
                            {
                                GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                                rewardInfo.Add("d", GameData.diamondCount + rewardItem.count);
                            }
                            break;
                        case 2:
                            if (rewardInfo.ContainsKey("p6"))
                                rewardInfo["p6"] += rewardItem.count;
                            else
                            {
                                // Item id 2 maps to prop slot 6. Ids 3 to 7 map to prop slots 1 to
                                // 5, and id 13 maps to slot 7.
                                rewardInfo.Add("p6",
                                    GameData.propDatas[6].propCount + rewardItem.count);
                            }
                            break;
                        case 3:
                            if (rewardInfo.ContainsKey("p1"))
                                rewardInfo["p1"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p1",
                                    GameData.propDatas[1].propCount + rewardItem.count);
                            }
                            break;
                        case 4:
                            if (rewardInfo.ContainsKey("p2"))
                                rewardInfo["p2"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p2",
                                    GameData.propDatas[2].propCount + rewardItem.count);
                            }
                            break;
                        case 5:
                            if (rewardInfo.ContainsKey("p3"))
                                rewardInfo["p3"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p3",
                                    GameData.propDatas[3].propCount + rewardItem.count);
                            }
                            break;
                        case 6:
                            if (rewardInfo.ContainsKey("p4"))
                                rewardInfo["p4"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p4",
                                    GameData.propDatas[4].propCount + rewardItem.count);
                            }
                            break;
                        case 7:
                            if (rewardInfo.ContainsKey("p5"))
                                rewardInfo["p5"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p5",
                                    GameData.propDatas[5].propCount + rewardItem.count);
                            }
                            break;
                        case 8:
                            if (rewardInfo.ContainsKey("w3"))
                                rewardInfo["w3"] += rewardItem.count;
                            else
                            {
                                // Item ids 8, 9 and 10 map to weapon slots 3, 2 and 1.
                                rewardInfo.Add("w3",
                                    GameData.weaponDatas[3].weaponCount + rewardItem.count);
                            }
                            break;
                        case 9:
                            if (rewardInfo.ContainsKey("w2"))
                                rewardInfo["w2"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("w2",
                                    GameData.weaponDatas[2].weaponCount + rewardItem.count);
                            }
                            break;
                        case 10:
                            if (rewardInfo.ContainsKey("w1"))
                                rewardInfo["w1"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("w1",
                                    GameData.weaponDatas[1].weaponCount + rewardItem.count);
                            }
                            break;
                        case 11:
                            // For id 11 the count field is a motor index, so the raw index is
                            // stored rather than a total.
                            rewardInfo.Add("m", rewardItem.count);
                            break;
                        case 13:
                            if (rewardInfo.ContainsKey("p7"))
                                rewardInfo["p7"] += rewardItem.count;
                            else
                            {
                                rewardInfo.Add("p7",
                                    GameData.propDatas[7].propCount + rewardItem.count);
                            }
                            break;
                    }
                }
                // The event and content ids are added after the rewards so the receiver can tell
                // which task the totals belong to.
                rewardInfo.Add("eID", eventId);
                rewardInfo.Add("cID", contentId);
                return rewardInfo;
            }
        }

        #endregion 奖励情况

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="data"></param>
        public void UpdateData(JToken data)
        {
            // A null token only resets needCount. The type, rewards and claim flag keep their old
            // values.
            if (data == null)
            {
                needCount = -1;
                return;
            }

            // int.Parse throws if the type is not numeric, while a count that fails TryParse
            // leaves needCount at 0.
            itemType = (EventContentType)(int.Parse(data["type"].ToString()));
            int.TryParse(data["count"].ToString(), out needCount);

            items = new Dictionary<int, EventRewardItem>();
            // The award is re-parsed as a JSON object whose property names are item ids and whose
            // values are counts; for example {"0":100,"1":5} gives 100 of item 0 and 5 of item 1.
            tempAward = JObject.Parse(data["award"].ToString());
            tempIndex = 0;
            foreach (var item in tempAward.Properties())
            {
                tempRewardItem = new EventRewardItem();
                int.TryParse(item.Name, out tempRewardItem.itemId);
                int.TryParse(item.Value.ToString(), out tempRewardItem.count);
                items.Add(tempIndex, tempRewardItem);
                tempIndex++;
            }
        }

        /// <summary>
        /// 领取本次活动内容的奖励
        /// </summary>
        public void GetReward()
        {
            // Marked as received before any reward is applied.
            isReceived = true;

            foreach (var rewardItem in items.Values)
            {
                switch (rewardItem.itemId)
                {
                    case 0:
                        // Gold and diamonds are reloaded from storage before adding, so the new
                        // balance builds on the persisted value. Each result is written to
                        // GameData, UserAllInfo and storage together.
                        GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                        UserAllInfo.allInfo.gold = GameData.goldCount = GameData.goldCount + rewardItem.count;
                        CommonUtil.SetDataInt("GoldCount", UserAllInfo.allInfo.gold, true);
                        //游戏币获得事件
                        TalkingDataAnalytics.CurrencyReward(rewardItem.count, true, Translator.Localize("UI_EVENTCONTENTITEM"));
                        break;
                    case 1:
                        GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                        UserAllInfo.allInfo.diamond = GameData.diamondCount = GameData.diamondCount + rewardItem.count;
                        CommonUtil.SetDataInt("DiamondCount", UserAllInfo.allInfo.diamond, true);
                        //玩家通过社会渠道获得游戏币事件
                        TalkingDataAnalytics.CurrencyReward(rewardItem.count, false, Translator.Localize("UI_EVENTCONTENTITEM"));
                        break;
                    case 2:
                        // The += updates GameData first, and its result is then copied into
                        // UserAllInfo before being persisted under the Prop<slot>Count key.
                        UserAllInfo.allInfo.propDatas[6].propCount = GameData.propDatas[6].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 6 + "Count", GameData.propDatas[6].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_43"), rewardItem.count);
                        break;
                    case 3:
                        UserAllInfo.allInfo.propDatas[1].propCount = GameData.propDatas[1].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 1 + "Count", GameData.propDatas[1].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_44"), rewardItem.count);
                        break;
                    case 4:
                        UserAllInfo.allInfo.propDatas[2].propCount = GameData.propDatas[2].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 2 + "Count", GameData.propDatas[2].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_45"), rewardItem.count);
                        break;
                    case 5:
                        UserAllInfo.allInfo.propDatas[3].propCount = GameData.propDatas[3].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 3 + "Count", GameData.propDatas[3].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_46"), rewardItem.count);
                        break;
                    case 6:
                        UserAllInfo.allInfo.propDatas[4].propCount = GameData.propDatas[4].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 4 + "Count", GameData.propDatas[4].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_47"), rewardItem.count);
                        break;
                    case 7:
                        UserAllInfo.allInfo.propDatas[5].propCount = GameData.propDatas[5].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 5 + "Count", GameData.propDatas[5].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_48"), rewardItem.count);
                        break;
                    case 8:
                        UserAllInfo.allInfo.weaponDatas[3].weaponCount = GameData.weaponDatas[3].weaponCount += rewardItem.count;
                        CommonUtil.SetDataInt("Weapon" + 3 + "Count", GameData.weaponDatas[3].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_50"), rewardItem.count);
                        break;
                    case 9:
                        UserAllInfo.allInfo.weaponDatas[2].weaponCount = GameData.weaponDatas[2].weaponCount += rewardItem.count;
                        CommonUtil.SetDataInt("Weapon" + 2 + "Count", GameData.weaponDatas[2].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_51"), rewardItem.count);
                        break;
                    case 10:
                        UserAllInfo.allInfo.weaponDatas[1].weaponCount = GameData.weaponDatas[1].weaponCount += rewardItem.count;
                        CommonUtil.SetDataInt("Weapon" + 1 + "Count", GameData.weaponDatas[1].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_52"), rewardItem.count);
                        break;
                    case 11:
                        // The count is used as a motor index. The motor is unlocked and marked not
                        // hired in memory and in storage, and then refreshed with Update.
                        MotorData motor = MotorShowController.instance.GetMotorDataFromBack(rewardItem.count);
                        //保存修改
                        GameData.motorDatas[rewardItem.count].isLock = UserAllInfo.allInfo.motorDatas[rewardItem.count].isLock = false;
                        CommonUtil.SetDataBool("Motor" + rewardItem.count + "Lock", false);
                        GameData.motorDatas[rewardItem.count].isHired = UserAllInfo.allInfo.motorDatas[rewardItem.count].isHired = false;
                        CommonUtil.SetDataBool("Motor" + rewardItem.count + "Hired", false);
                        //更新数据
                        motor.Update();
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_53") + MotorShowController.instance.GetMotorDataFromBack(rewardItem.count).motorName, 1);

                        break;
                    case 13:
                        UserAllInfo.allInfo.propDatas[7].propCount = GameData.propDatas[7].propCount += rewardItem.count;
                        CommonUtil.SetDataInt("Prop" + 7 + "Count", GameData.propDatas[7].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(Translator.Localize("COMMONUTIL_49"), rewardItem.count);
                        break;
                }
            }
        }
    }
}

/*
 * Holds the gold packs on sale and picks one by need, price, or neighbour, in the same way the
 * diamond packs are handled. DynamicGoldController chooses the big or small set in Awake and sorts
 * it by count; every lookup scans that ascending order and expects at least one pack.
 * DynamicGoldData.Cost pays a pack's CostInfo, and CostSuccess then credits gold, records the
 * recharge and reports analytics.
 */
using UnityEngine;
using System;
using XLocalization;

namespace UI
{
    [System.Serializable]
    public class DynamicGoldData
    {
        public int goldId;

        public int count;

        public CostInfo costInfo;

        public bool isHot;


        public void Cost()
        {
            // A failed payment leaves the gold unchanged.
            costInfo.Cost(null, (isSuccess) =>
            {
                if (isSuccess)
                {
                    CostSuccess();
                }
            });
        }

        public void CostSuccess(Action<bool> next=null)
        {
            // Refreshes the balance from storage (500 when nothing is stored) before adding count
            // to it.
            GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
            Interface.GoldChange(GameData.goldCount + count, true,
            (ondone) =>
            {
                SoundManager.instance.PlayBuySuccess();
                // When next is given, it takes over from the pack's success display.
                if (next != null)
                    next(true);
                else
                    costInfo.ShowSuccess();
            });

            // Gold purchases also set the diamond recharge flag, under the same rule: a price
            // Value of at least 6, made while the flag is unset.
            if (costInfo.Value >= 6 && !GameData.hasRechargeDiamond)                //首次充值
            {
                Interface.HasRechargeDiamond();
            }


            {
                // Counts toward the accumulated gold-recharge event.
                EventController.instance.CollectDataByType(EventContentType.AddUpRechargeGold, count);
            }
            // Logs only the gold beyond the price converted at CostInfo.YuanToGold.
            TalkingDataAnalytics.CurrencyReward(count - costInfo.Value * CostInfo.YuanToGold, false, Translator.Localize("UI_DYNAMICGOLDDATA_COST"));
        }
    }

    public class DynamicGoldController : MonoBehaviour
    {
        public static DynamicGoldController instance;

        public DynamicGoldData[] goldDatas;

        public DynamicGoldData[] smallGold;

        public DynamicGoldData[] bigGold;

        public bool isBig = true;

        private void Awake()
        {
            instance = this;
            // isBig must already be set. The chosen array is shared, not copied, so the sort
            // reorders it.
            goldDatas = isBig ? bigGold : smallGold;
            UpdateGoldData();
        }

        public void UpdateGoldData()
        {
            Array.Sort(goldDatas, (d1, d2) => d1.count.CompareTo(d2.count));
        }

        public DynamicGoldData GetGolddDataById(int goldId)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (goldDatas[i].goldId == goldId)
                {
                    return goldDatas[i];
                }
            }
            // Returns null when no pack has the id.
            return null;
        }

        public DynamicGoldData GetGoldDataByNeedCount(int needCount)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                // Returns the smallest pack covering the need; a need above every pack gives the
                // largest.
                if (needCount <= goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[goldDatas.Length - 1];
        }

        public DynamicGoldData GetGoldDataByPayValue(int payValue)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                // Compares prices while walking packs in count order, and falls back to the last
                // pack.
                if (payValue <= goldDatas[i].costInfo.Value)
                {
                    return goldDatas[i];
                }
            }
            return goldDatas[goldDatas.Length - 1];
        }

        public DynamicGoldData GetBiggerThan(int count)
        {
            for (int i = 0; i < goldDatas.Length; i++)
            {
                if (count < goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            // Wraps from the largest pack back to the smallest.
            return goldDatas[0];
        }

        public DynamicGoldData GetSmallerThan(int count)
        {
            for (int i = goldDatas.Length - 1; i >= 0; i--)
            {
                if (count > goldDatas[i].count)
                {
                    return goldDatas[i];
                }
            }
            // Wraps from the smallest pack back to the largest.
            return goldDatas[goldDatas.Length - 1];
        }
    }
}

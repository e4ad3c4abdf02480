/*
 * Describes the diamond packs on sale and finds which one to offer for a need, a price, or a step
 * left or right. In Awake, DynamicDiamondController picks the big or small pack set and sorts it
 * by count, and every lookup relies on that ascending order. The lookups expect at least one pack.
 * DynamicDiamondData.Cost pays a pack's CostInfo; on success, CostSuccess credits the diamonds,
 * records the recharge and reports analytics.
 */
using UnityEngine;
using System;
using XLocalization;

namespace UI
{
    [System.Serializable]
    public class DynamicDiamondData
    {
        public int diamondId;

        public int count;

        public CostInfo costInfo;

        public bool isHot;


        public void Cost()
        {
            // Nothing is credited when the payment reports failure.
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
            // Reloads the stored balance (20 when nothing is stored), so the credit below adds
            // count to the saved value.
            GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
            Interface.DiamondChange(GameData.diamondCount + count, true,
                (ondone) =>
                {
                    SoundManager.instance.PlayBuySuccess();
                    // A caller that passes next is told of success instead of the pack showing its
                    // own success display.
                    if (next != null)
                        next(true);
                    else
                        costInfo.ShowSuccess();
                });

            // Only a purchase whose price Value is 6 or more, made while the flag is still unset,
            // reaches HasRechargeDiamond. DynamicSpreeController.TryBuySpree reads this flag to
            // decide whether a FirstSpree can be granted.
            if (costInfo.Value >= 6 && !GameData.hasRechargeDiamond)            //首次充值
            {
                Interface.HasRechargeDiamond();
            }


            {
                // Adds count to the accumulated-recharge event progress.
                EventController.instance.CollectDataByType(EventContentType.AddUpRecharge, count);
            }
            // Reports count minus the price converted at CostInfo.YuanToDiamond, which is the part
            // of the pack beyond its base rate.
            TalkingDataAnalytics.CurrencyReward(count - costInfo.Value * CostInfo.YuanToDiamond, false, Translator.Localize("UI_DYNAMICDIAMONDDATA_COST"));
        }
    }

    public class DynamicDiamondController : MonoBehaviour
    {
        public static DynamicDiamondController instance;

        public DynamicDiamondData[] diamondDatas;

        public DynamicDiamondData[] bigDiamond;
        
        public DynamicDiamondData[] smallDiamond;

        public bool isBig = true;

        private void Awake()
        {
            instance = this;
            // isBig must be set before Awake runs. diamondDatas then refers to the chosen array
            // itself, so the sort below reorders that array.
            diamondDatas = isBig ? bigDiamond : smallDiamond;
            UpdateDiamondData();
        }

        public void UpdateDiamondData()
        {
            // Sorts by ascending count; for example, packs of 300, 60 and 980 become 60, 300, 980.
            Array.Sort(diamondDatas, (d1, d2) => d1.count.CompareTo(d2.count));
        }

        public DynamicDiamondData GetDiamondDataById(int diamondId)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (diamondDatas[i].diamondId == diamondId)
                {
                    return diamondDatas[i];
                }
            }
            // Returns null for an unknown id.
            return null;
        }

        public DynamicDiamondData GetDiamondDataByNeedCount(int needCount)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                // Returns the first pack that covers the need. With counts 60, 300 and 980, a need
                // of 200 gives 300, and a need of 5000 falls through to 980.
                if (needCount <= diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[diamondDatas.Length - 1];
        }

        public DynamicDiamondData GetDiamondDataByPayValue(int payValue)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                // Scans in count order, so it returns the first pack in that order whose price is
                // at least payValue, or else the last pack.
                if (payValue <= diamondDatas[i].costInfo.Value)
                {
                    return diamondDatas[i];
                }
            }
            return diamondDatas[diamondDatas.Length - 1];
        }

        public DynamicDiamondData GetBiggerThan(int count)
        {
            for (int i = 0; i < diamondDatas.Length; i++)
            {
                if (count < diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            // Wraps around: with counts 60, 300 and 980, asking for more than 980 gives 60.
            return diamondDatas[0];
        }

        public DynamicDiamondData GetSmallerThan(int count)
        {
            for (int i = diamondDatas.Length - 1; i >= 0; i--)
            {
                if (count > diamondDatas[i].count)
                {
                    return diamondDatas[i];
                }
            }
            // Wraps the other way: asking for less than 60 gives 980.
            return diamondDatas[diamondDatas.Length - 1];
        }
    }
}

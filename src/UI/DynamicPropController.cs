/*
 * Lets a player buy props, either by spending diamonds or by paying money for the diamond pack
 * that would cover the price. DynamicPropData works out the diamond price as PropCount times the
 * prop's unit cost, and re-selects the covering pack from DynamicDiamondController on each read.
 * DynamicPropController records which prop id to show before opening a dialog, and the dialog
 * reads that id back in OnEnable.
 */
using UnityEngine;
using System;

namespace UI
{
    [Serializable]
    public class DynamicPropData
    {
        public int propId;

        private PropData _propData;

        public int backCount;

        private int propCount;

        public DynamicDiamondData _diamondData;

        private int diamondCount;

        public PropData PropData
        {
            get
            {
                if (_propData == null)
                {
                    // propId counts from 1 into PropSelectedInfo.propDatas; the result is cached
                    // after the first read.
                    _propData = PropSelectedInfo.instance.propDatas[propId - 1];
                }
                return _propData;
            }            
        }

        public int PropCount
        {
            get
            {
                return propCount;
            }
            set
            {
                // Keeps the count at 1 or more: setting 0 or -3 stores 1, so Left in a dialog
                // stops at 1. No upper bound is applied.
                propCount = value <= 0 ? 1 : value;
            }
        }

        public DynamicDiamondData DiamondData
        {
            get
            {
                // Chosen again on each read, so the pack follows later changes to PropCount.
                _diamondData = DynamicDiamondController.instance.GetDiamondDataByNeedCount(DiamondCount);
                return _diamondData;
            }
        }

        public int DiamondCount
        {
            get
            {
                // For example, 3 props at a unit cost of 20 cost 60 diamonds.
                return PropCount * PropData.buyCost.Value;
            }
        }


        public void Cost(bool isBuyNow = false)
        {
            // Auto-pay or an explicit buy-now pays money for the covering diamond pack. On success
            // it credits that pack first, then spends DiamondCount from the balance for the props.
            if (FunctionSwitchController.instance.IsAutoPay || isBuyNow)
            {
                DiamondData.costInfo.Cost(null, (isSuccess) =>
                {
                    if (isSuccess)
                    {
                        DiamondData.CostSuccess();
                        CostSuccess();
                    }

                });
            }
            else
            {
                Debug.LogError("diamond count " + DiamondCount + "  gamedata " + GameData.diamondCount);
                // Without enough diamonds, the shortfall is queued in DiamondBuyQueue and the
                // deficiency dialog is shown, with ShortDiamond set to the missing amount.
                if (DiamondCount > GameData.diamondCount)
                {
                    Debug.LogError("1");
                    DiamondBuyQueue.instance.AddBuyProp(DiamondCount);
                    DiamondDeficiencyDialog.ShortDiamond = DiamondCount - GameData.diamondCount;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                }
                else
                {
                    Debug.LogError("2");
                    CostSuccess();
                }
            }
        }

        public void Cost_ByMoney(bool isBuyNow = false)
        {
            if (FunctionSwitchController.instance.IsAutoPay || isBuyNow)
            {
                // Both paths pay the covering pack's price in money; on success, props are added
                // without touching the diamond balance.
                DiamondData.costInfo.Cost(null, (isSuccess) =>
                {
                    if (isSuccess)
                    {
                        CostSuccess_ByMoney();
                    }
                });
            }
            else
            {
                DiamondData.costInfo.Cost(null, (isSuccess) =>
                {
                    if (isSuccess)
                    {
                        CostSuccess_ByMoney();
                    }
                });
            }
        }

        private void CostSuccess()
        {
            // The value logged is the diamond price converted with CostInfo.DiamondToGold.
            TalkingDataAnalytics.ItemPurchase(PropData.propInfo.type, PropCount, DiamondCount * CostInfo.DiamondToGold);

            // The assignment inside the argument lowers GameData.diamondCount before the call, and
            // the new prop total is the stored count plus PropCount.
            Interface.DiamondBuyProp(propId, GameData.propDatas[propId].propCount + PropCount, GameData.diamondCount = GameData.diamondCount - DiamondCount, (ondone) =>
            {
                DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
            });
        }

        private void CostSuccess_ByMoney()
        {
            Debug.LogError("propId : " + propId + "  " + PropData.propIndex + "   propIndex " +PropData.propInfo.type);

            TalkingDataAnalytics.ItemPurchase(PropData.propInfo.type, PropCount, DiamondData.costInfo);

            // Sets the stored prop count plus PropCount; the diamond count is not changed.
            Interface.PropCountChange(propId, GameData.propDatas[propId].propCount + PropCount, (ondone) =>
            {
                DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
            });
        }
    }

    public class DynamicPropController : MonoBehaviour
    {
        public static DynamicPropController instance;

        public DynamicPropData[] propDatas;

        /// <summary>
        /// MissileBuyDialog uses this entry directly, rather than the one found by showPropId.
        /// </summary>
        public DynamicPropData missilePropData;

        private int showPropId;

        private void Awake()
        {
            instance = this;
        }



        public DynamicPropData GetDynamicPropById(int propId)
        {
            for (int i = 0; i < propDatas.Length; i++)
            {
                if (propDatas[i].propId == propId)
                {
                    return propDatas[i];
                }
            }
            // Returns null for an unknown id, which makes the prop dialog close.
            return null;
        }

        public DynamicPropData GetSeletedDyanmicProp()
        {
            return GetDynamicPropById(showPropId);
        }

        public void ShowDyanmicProp(int propId)
        {
            // Must be set before ShowDialog, because the dialog's OnEnable reads it back through
            // GetSeletedDyanmicProp.
            showPropId = propId;

            DialogRootController.instance.ShowDialog(DialogType.PropDeficiency);
        }

        public void ShowDyanmicMissileProp(int propId)
        {
            showPropId = propId;

            DialogRootController.instance.ShowDialog(DialogType.MissileBuy);
        }
    }

}

/*
 * Keeps the spree offers and decides which one to show at each show point. Offers start as the
 * inspector's local list and are replaced by UpdateSpreeData from JSON, while UpdateSpreeShowInfo
 * maps each show point to a first-tier and a second-tier spree id. ShowSpree stores the chosen
 * offer in currentSpree and opens the spree dialog; the dialog then reads it through
 * GetSeletedData and hands purchases back to TryBuySpree.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI
{

    public class DynamicSpreeController : MonoBehaviour
    {
        public static DynamicSpreeController instance;

        //生成
        [HideInInspector]
        public List<DynamicSpreeData> spreeDatas;

        //本地测试
        public List<DynamicSpreeData> localSpreeDatas;

        //每个支点对应的特惠
        public DynamicSpreeShowInfo[] spreeShowInfos;

        private void Awake()
        {
            currentShowPointIndex = 0;
            // Until UpdateSpreeData runs, the list is the inspector's own list, not a copy.
            spreeDatas = localSpreeDatas;
            instance = this;
        }

        /// <summary>
        /// 更新所有特惠
        /// </summary>
        public void UpdateSpreeData(Newtonsoft.Json.Linq.JToken data)
        {
            //{"id":4,"name":"首次特惠",
            //  "icon":"IconTropical_SpreeId",
            //  "award":[[1,80],[2,50000],[3,1000]],
            //  "hot":"1",
            //  "buy_more":"0",
            //  "receive":"1",
            //  "type":"0",
            //  "price":"0.99"}

            spreeDatas = new List<DynamicSpreeData>();

            DynamicSpreeData spreeData;
            foreach (Newtonsoft.Json.Linq.JToken spreeJson in data)
            {
                spreeData = new DynamicSpreeData();

                // A non-numeric id leaves spreeId at 0.
                int.TryParse(spreeJson["id"].ToString(), out spreeData.spreeId);

                spreeData.spreeName = spreeJson["name"].ToString();

                spreeData.iconName = spreeJson["icon"].ToString();


                DynamicSpreeItem spreeItem;



                // Each award is an [itemId, count] pair; when the award field is not an array,
                // contents stay empty.
                Newtonsoft.Json.Linq.JArray awards = spreeJson["award"] as Newtonsoft.Json.Linq.JArray;
                if (awards != null)
                {
                    for (int i = 0; i < awards.Count; i++)
                    {
                        spreeItem = new DynamicSpreeItem();

                        Newtonsoft.Json.Linq.JArray award = awards[i] as Newtonsoft.Json.Linq.JArray;

                        int.TryParse(award[0].ToString(), out spreeItem.itemId);
                        int.TryParse(award[1].ToString(), out spreeItem.count);

                        spreeData.contents.Add(spreeItem);
                    }
                }



                // Each of these flags is true only for the exact string "1".
                spreeData.isHot = spreeJson["hot"].ToString().Equals("1");

                spreeData.isBuyMore = spreeJson["buy_more"].ToString().Equals("1");

                spreeData.isReceive = spreeJson["receive"].ToString().Equals("1");

                // Whether a spree was bought is kept locally under "Spree" plus its id.
                spreeData.hasBuy = CommonUtil.GetDataBool("Spree" + spreeData.spreeId, false);

                spreeData.costType = (SpreeCostType)(int.Parse(spreeJson["type"].ToString()));

                string str = spreeJson["price"].ToString();
                string[] strArray = str.Split(',');

                // First-spree and diamond prices hold a single value, for example "0.99". RMB and
                // month prices read "payCode,value", for example "code,6". Cost types not listed
                // here leave costInfo untouched.
                switch (spreeData.costType)
                {
                    case SpreeCostType.FirstSpree:
                        spreeData.costInfo.payCode = string.Empty;
                        spreeData.costInfo.SetValue(strArray[0]);
                        spreeData.costInfo.type = CostType.Yuan;
                        break;
                    case SpreeCostType.DiamondBuy:
                        spreeData.costInfo.payCode = string.Empty;
                        spreeData.costInfo.SetValue(strArray[0]);
                        spreeData.costInfo.type = CostType.Diamond;
                        break;
                    case SpreeCostType.RMBBuy:
                        spreeData.costInfo.payCode = strArray[0];
                        spreeData.costInfo.SetValue(strArray[1]);
                        spreeData.costInfo.type = CostType.Yuan;
                        break;
                    case SpreeCostType.MonthSpree:
                        spreeData.costInfo.payCode = strArray[0];
                        spreeData.costInfo.SetValue(strArray[1]);
                        spreeData.costInfo.type = CostType.MonthCard;
                        break;
                }

                if (spreeData.costType == SpreeCostType.MonthSpree)
                {
                    // When several month sprees are present, the last one is kept. A later call
                    // without any month spree keeps the earlier one.
                    monthSpreeData = spreeData;
                }


                spreeDatas.Add(spreeData);
            }
        }

        private int tempIndex;

        public void UpdateSpreeShowInfo(Newtonsoft.Json.Linq.JArray data)
        {
            if (data == null)
            {
                return;
            }

            // Point indexes are 1-based: for data [[4,5],[6,7]], point 1 shows 4 then 5, and point
            // 2 shows 6 then 7. spreeShowInfos needs at least as many entries as data has.
            tempIndex = 0;
            foreach (Newtonsoft.Json.Linq.JToken jarray in data)
            {
                spreeShowInfos[tempIndex].showPointIndex = tempIndex + 1;

                int tempId = 0;

                foreach (Newtonsoft.Json.Linq.JToken jarray2 in jarray)
                {
                    if (tempId == 0)
                    {
                        int.TryParse(jarray2.ToString(), out spreeShowInfos[tempIndex].showSpreeId1);
                    }
                    else
                    {
                        // Every id after the first overwrites showSpreeId2, so the last one wins.
                        int.TryParse(jarray2.ToString(), out spreeShowInfos[tempIndex].showSpreeId2);
                    }
                    tempId++;
                }
                tempIndex++;
            }
        }

        /// <summary>
        /// 根据Id获取特惠
        /// </summary>
        public DynamicSpreeData GetSpreeDataById(int spreeId)
        {
            for (int i = 0; i < spreeDatas.Count; i++)
            {
                if (spreeDatas[i].spreeId == spreeId)
                {
                    return spreeDatas[i];
                }
            }
            // Returns null when no spree has the id.
            return null;
        }

        /// <summary>
        /// 获取已经选择的特惠
        /// </summary>
        public DynamicSpreeData GetSeletedData()
        {
            return currentSpree;
        }

        /// <summary>
        /// 月度特惠
        /// </summary>
        private DynamicSpreeData monthSpreeData;

        public DynamicSpreeData GetMonthData()
        {
            return monthSpreeData;
        }

        public int GetCurrentShowPointIndex()
        {
            return currentShowPointIndex;
        }

        public DynamicSpreeData currentSpree;

        public int currentShowPointIndex;

        public int currentSpIndex;

        public int CurrentSpIndex
        {
            get
            {
                return currentSpIndex;
            }
        }

        /// <summary>
        /// 显示特惠界面
        /// </summary>
        public bool ShowSpree(int spreeId, int spIndex)
        {
            // A popup ad for this spree takes its place and counts as shown; currentSpree and
            // currentSpIndex are left as they were.
            PopupAds ad = PopupAdsController.instance.GetAd(PopupAdsType.Spree, PopupAdsPos.PopupDialog, spreeId.ToString());

            if (ad != null)
            {
                DialogRootController.instance.ShowDialog(DialogType.PopAds);
                PopupAdsDialog.Instance.ShowAd(ad);
                return true;
            }

            DynamicSpreeData data = GetSpreeDataById(spreeId);

            currentSpIndex = spIndex;

            if (data != null)
            {

                // An offer that cannot be bought again and was already bought is not shown.
                if (!data.isBuyMore && data.hasBuy)
                {
                    //没有可购买项
                    return false;
                }

                currentSpree = data;
                DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
                return true;
            }
            else
            {
                // A missing first-tier spree falls back to the second tier of the current point; a
                // missing second tier simply fails.
                if (spIndex == 0)
                {
                    currentSpIndex = 1;
                    return ShowSpreeByPointIndex(currentShowPointIndex, 1);
                }
                return false;
            }
        }

        /// <summary>
        /// 根据支点索引显示特惠
        /// </summary>
        public bool ShowSpreeByPointIndex(int showPointIndex, int spIndex = 0)
        {
            for (int i = 0; i < spreeShowInfos.Length; i++)
            {
                if (spreeShowInfos[i].showPointIndex == showPointIndex)
                {

                    // Only a point that exists updates the current point; an unknown one returns
                    // false.
                    currentShowPointIndex = showPointIndex;
                    //从第一档开始
                    if (spIndex == 0)
                    {
                        DynamicSpreeData data2 = GetSpreeDataById(spreeShowInfos[i].showSpreeId2);

                        // Tier one is shown only while the point's tier-two spree exists and is
                        // unbought. For example, for point 1 with ids 4 and 5, buying 5 hides the
                        // point; if 4 is missing, ShowSpree falls back to 5.
                        if (data2 == null || data2.hasBuy)
                        {
                            return false;
                        }
                        else
                        {
                            return ShowSpree(spreeShowInfos[i].showSpreeId1, spIndex);
                        }
                    }
                    else
                    {
                        return ShowSpree(spreeShowInfos[i].showSpreeId2, spIndex);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 获取已经选中的电机对应的特惠Id
        /// </summary>
        public int GetSpreeIdByMotor(int motorIndex)
        {
            int spreeId = -1;
            for (int i = 0; i < spreeDatas.Count; i++)
            {
                // Returns the first spree that contains the motor, or -1 when none does.
                if (spreeDatas[i].hasMotor(motorIndex))
                {
                    spreeId = spreeDatas[i].spreeId;
                    break;
                }
            }
            return spreeId;
        }

        /// <summary>
        /// 该电机是否包含在特惠中
        /// </summary>
        public bool isSpreeContainMotor(int motorIndex)
        {
            return !(GetSpreeIdByMotor(motorIndex) == -1);
        }

        public bool ShowSpreeByMotor(int motorIndex)
        {
            // With spIndex 1 there is no fallback, so an id of -1 normally ends in false.
            return ShowSpree(GetSpreeIdByMotor(motorIndex), 1);
        }

        public void TryBuySpree(DynamicSpreeData _data)
        {
            if (_data == null)
            {
                return;
            }

            if (_data.costType == SpreeCostType.FirstSpree)
            {
                // A first spree is granted only after a recharge; otherwise the diamond store is
                // opened instead.
                if (GameData.hasRechargeDiamond)
                {
                    _data.CostSuccess();
                    return;
                }
                else
                {
                    DialogRootController.instance.CloseDialog();
                    StoreBoardController.instance.ShowDiamond();
                }
            }
            else if (_data.costType == SpreeCostType.FreeSpree)
            {
                _data.CostSuccess();
            }
            else
            {
                // Every other cost type goes through the spree's own purchase.
                _data.BuySpree();
            }
        }

        public bool HasFirstSpree()
        {
            if (spreeDatas.Count == 0)
            {
                return false;
            }

            foreach (var spree in spreeDatas)
            {
                // True as soon as any offer has the FirstSpree cost type.
                if (spree.costType == SpreeCostType.FirstSpree)
                {

                    return true;
                }
            }

            return false;
        }
    }
}

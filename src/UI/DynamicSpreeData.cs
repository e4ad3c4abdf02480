/*
 * Holds one spree's contents and price, and carries out its purchase. BuySpree pays through
 * costInfo. One of the CostSuccess variants then sends DataForServer to Interface.GetSpreeAward,
 * and in its callback GetAward applies the same rewards to GameData, UserAllInfo.allInfo and
 * CommonUtil storage. DataForServer and GetAward walk contents with matching switches, so the
 * server receives the totals that GetAward then writes locally. A motor line grants the motor when
 * it is locked; otherwise the motor's unlock cost is paid out as gold or diamonds.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI{
	[System.Serializable]
	public class DynamicSpreeData {
		public int 			spreeId;
		public string 		spreeName;
		public string 		iconName;
		/// <summary>
		/// Price of the spree. BuySpree charges through it, and the dialog and shop tile read its
		/// Value and let it format their labels.
		/// </summary>
		public CostInfo 	costInfo = new CostInfo();
		/// <summary>
		/// Chooses the flow. FirstSpree adds the "f" flag to DataForServer and makes GetAward set
		/// the global first-spree flag.
		/// </summary>
		public SpreeCostType 	costType;
        public bool isHot;
        /// <summary>
        /// When true, GetAward leaves hasBuy and the stored per-spree flag unset, so the spree
        /// stays buyable.
        /// </summary>
        public bool isBuyMore;
        public bool hasBuy;
        public bool isReceive;
        /// <summary>
        /// Set by GetAward. It is true only when a motor line was already unlocked and was paid out
        /// as currency instead.
        /// </summary>
        public bool isConvert;
		/// <summary>
		/// Each line's itemId holds a DynamicSpreeItemType value. Its count is the amount, except
		/// for motor lines, where it is the motor index, and season lines, where it bounds the
		/// season unlock loop.
		/// </summary>
		public List<DynamicSpreeItem> 	contents = new List<DynamicSpreeItem>();
		
		/// <summary>
		/// Only keeps the result of the last read; every read of DataForServer rebuilds it.
		/// </summary>
		private Dictionary<string, int>	dataForServer;
		public Dictionary<string, int> DataForServer {
			get {
				// Each read starts empty and seeds totals from current GameData values. Reading it
				// after GetAward has already added the rewards would therefore count them twice.
				dataForServer = new Dictionary<string, int>();
				for (int i = 0; i < contents.Count; i++) {
					// Lines with a count of zero or less are skipped, both here and in GetAward.
					if (contents[i].count > 0) {
						switch (contents[i].itemId) {
						case (int)DynamicSpreeItemType.Gold:
							// Keys hold resulting totals, not deltas. The first line of a kind
							// seeds the key with the current amount plus its count, and later
							// lines only add their count. Example: stored gold 300 with gold lines
							// of 100 and 50 gives "g" = 450.
							if (dataForServer.ContainsKey("g")) {
								dataForServer["g"] += contents[i].count;
							} else {
								// Gold is refreshed from storage before seeding, so the total
								// starts from the persisted amount rather than whatever
								// GameData.goldCount held.
								GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
								dataForServer.Add("g", GameData.goldCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Diamond:
							if (dataForServer.ContainsKey("d")) {
								dataForServer["d"] += contents[i].count;
							} else {
								GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
								dataForServer.Add("d", GameData.diamondCount + contents[i].count);
							}
							break;
						// Props map to "p" plus their propDatas index, and weapons further down
						// map to "w" plus their weaponDatas index. Both are seeded from the
						// in-memory count without re-reading storage.
						case (int)DynamicSpreeItemType.Missile:
							if (dataForServer.ContainsKey("p6")) {
								dataForServer["p6"] += contents[i].count;
							} else {
								dataForServer.Add("p6", GameData.propDatas[6].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.StartSprint:
							if (dataForServer.ContainsKey("p1")) {
								dataForServer["p1"] += contents[i].count;
							} else {
								dataForServer.Add("p1", GameData.propDatas[1].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Reserve:
							if (dataForServer.ContainsKey("p2")) {
								dataForServer["p2"] += contents[i].count;
							} else {
								dataForServer.Add("p2", GameData.propDatas[2].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Shield:
							if (dataForServer.ContainsKey("p3")) {
								dataForServer["p3"] += contents[i].count;
							} else {
								dataForServer.Add("p3", GameData.propDatas[3].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.RevivalSprint:
							if (dataForServer.ContainsKey("p4")) {
								dataForServer["p4"] += contents[i].count;
							} else {
								dataForServer.Add("p4", GameData.propDatas[4].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Performance:
							if (dataForServer.ContainsKey("p5")) {
								dataForServer["p5"] += contents[i].count;
							} else {
								dataForServer.Add("p5", GameData.propDatas[5].propCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Cactus:
							if (dataForServer.ContainsKey("w3")) {
								dataForServer["w3"] += contents[i].count;
							} else {
								dataForServer.Add("w3", GameData.weaponDatas[3].weaponCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Chain:
							if (dataForServer.ContainsKey("w2")) {
								dataForServer["w2"] += contents[i].count;
							} else {
								dataForServer.Add("w2", GameData.weaponDatas[2].weaponCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Bat:
							if (dataForServer.ContainsKey("w1")) {
								dataForServer["w1"] += contents[i].count;
							} else {
								dataForServer.Add("w1", GameData.weaponDatas[1].weaponCount + contents[i].count);
							}
							break;
						case (int)DynamicSpreeItemType.Motor:
							// For a motor line, count is the motor index. A locked motor sends
							// that index under "m". Because "m" is added rather than merged,
							// Dictionary.Add throws if a second motor line reaches this branch.
							MotorData data = MotorShowController.instance.GetMotorDataFromBack(contents[i].count);
							if (data.isLock) {
								dataForServer.Add("m", contents[i].count);
							} else {
								// An already unlocked motor is converted: its unLockCost value
								// joins the gold or diamond total, with Lottery costs counted as
								// diamonds. Any other cost type adds nothing.
								switch (data.unLockCost.type) {
								case CostType.Gold:
									if (dataForServer.ContainsKey("g")) {
										dataForServer["g"] += data.unLockCost.Value;
									} else {
										GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
										dataForServer.Add("g", GameData.goldCount + data.unLockCost.Value);
									}
									break;
								case CostType.Diamond:
								case CostType.Lottery:
									if (dataForServer.ContainsKey("d")) {
										dataForServer["d"] += data.unLockCost.Value;
									} else {
										GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
										dataForServer.Add("d", GameData.diamondCount + data.unLockCost.Value);
									}
									break;
								}
							}
							break;
						case (int)DynamicSpreeItemType.Season:
							// Season sends its raw count. Like "m", it is added without merging,
							// so a second season line makes Add throw.
							dataForServer.Add("s", contents[i].count);
							break;
                        case (int)DynamicSpreeItemType.AddNitrogen:
                            if (dataForServer.ContainsKey("p7"))
                            {
                                dataForServer["p7"] += contents[i].count;
                            }
                            else
                            {
                                dataForServer.Add("p7", GameData.propDatas[7].propCount + contents[i].count);
                            }
                            break;
                        default:
							break;
						}
					}
				}
				// The "f" flag is added once, after all lines have been processed.
				if (costType == SpreeCostType.FirstSpree) {
					dataForServer.Add("f", 1);
				}
				return dataForServer;
			}
		}
		/// <summary>
		/// True when any line is a motor, whatever its index.
		/// </summary>
		public bool hasMotor() {
			for (int i = 0; i < contents.Count; i++) {
				if (contents[i].isMotor()) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Returns the count, which is the motor index, of the first motor line, or -1 when there
		/// is none.
		/// </summary>
		public int GetMotorId() {
			for (int i = 0; i < contents.Count; i++) {
				if (contents[i].isMotor()) {
					return contents[i].count;
				}
			}
			return -1;
		}
		/// <summary>
		/// True only when some motor line carries exactly this motor index.
		/// </summary>
		public bool hasMotor(int index) {
			for (int i = 0; i < contents.Count; i++) {
				if (contents[i].isMotor(index)) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Season lines with a count of 0 or less do not count here, matching
		/// DynamicSpreeItem.isSeason.
		/// </summary>
		public bool hasSeason() {
			for (int i = 0; i < contents.Count; i++) {
				if (contents[i].isSeason()) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Pays through costInfo.Cost. In the callback, a diamond price is reported to
		/// Interface.DiamondChange as the balance minus the price, and then CostSuccess claims the
		/// rewards.
		/// </summary>
		public void BuySpree() {
			costInfo.Cost(
				null,
				isSuccess=>{
                if (costInfo.type == CostType.Diamond)
                    Interface.DiamondChange(GameData.diamondCount - costInfo.Value, false);
                CostSuccess();
			});
		}
        public void CostSuccess()
        {
            // DataForServer is evaluated here, before the request, so it holds the pre-award
            // totals plus the rewards. GetAward must therefore run only inside the callback.
            Interface.GetSpreeAward(DataForServer, ondone =>
            {
                GetAward();
                // The top dialog is closed only when it is the spree dialog, so any other dialog
                // on top stays open.
                if (DialogRootController.instance.CurrentType() == DialogType.DynamicSpree)
                {
                    DialogRootController.instance.CloseDialog();
                }
                SoundManager.instance.PlayBuySuccess();
                // The success dialog opens after GetAward has already updated counts and flags.
                DialogRootController.instance.ShowDialog(DialogType.SpreeSuccess);
            });
        }
        /// <summary>
        /// Same claim as CostSuccess, but with no sound and no success dialog.
        /// </summary>
        public void CostSuccessAuto()
        {
            Interface.GetSpreeAward(DataForServer, ondone =>
            {
                GetAward();
                if (DialogRootController.instance.CurrentType() == DialogType.DynamicSpree)
                {
                    DialogRootController.instance.CloseDialog();
                }
            });
        }
        /// <summary>
        /// Claim path for free sprees. It closes the free-spree dialog instead, then shows the
        /// spree for the current show point.
        /// </summary>
        public void CostFreeSuccess()
        {
            Interface.GetSpreeAward(DataForServer, ondone =>
            {
                GetAward();
                if (DialogRootController.instance.CurrentType() == DialogType.DynamicFreeSpree)
                {
                    DialogRootController.instance.CloseDialog();
                }
                SoundManager.instance.PlayBuySuccess();
                DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
            });
        }
        /// <summary>
        /// Applies rewards locally. For each line it keeps GameData, UserAllInfo.allInfo and
        /// CommonUtil storage in step, and logs each grant through TalkingDataAnalytics.
        /// </summary>
        public void GetAward()
        {
            // Reset first, so that isConvert reflects only this call.
            isConvert = false;
            for (int j = 0; j < contents.Count; j++) {
                if (contents[j].count > 0) {
                    switch (contents[j].itemId) {
                    case (int)DynamicSpreeItemType.Gold:
                        // Gold and diamonds are re-read from storage, increased, and written back
                        // to both in-memory copies and to storage.
                        GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                        UserAllInfo.allInfo.gold = GameData.goldCount = GameData.goldCount + contents[j].count;
                        CommonUtil.SetDataInt("GoldCount", UserAllInfo.allInfo.gold, true);
                        TalkingDataAnalytics.CurrencyReward(contents[j].count, true, spreeName);
                        break;
                    case (int)DynamicSpreeItemType.Diamond:
                        GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                        UserAllInfo.allInfo.diamond = GameData.diamondCount = GameData.diamondCount + contents[j].count;
                        CommonUtil.SetDataInt("DiamondCount", UserAllInfo.allInfo.diamond, true);
                        TalkingDataAnalytics.CurrencyReward(contents[j].count, false, spreeName);
                        break;
                    case (int)DynamicSpreeItemType.Missile:
                        // Props and weapons add count to the GameData value, copy the sum into
                        // UserAllInfo, and persist it under a key built from the index.
                        UserAllInfo.allInfo.propDatas[6].propCount = GameData.propDatas[6].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 6 + "Count", GameData.propDatas[6].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_43"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.StartSprint:
                        UserAllInfo.allInfo.propDatas[1].propCount = GameData.propDatas[1].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 1 + "Count", GameData.propDatas[1].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_44"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Reserve:
                        UserAllInfo.allInfo.propDatas[2].propCount = GameData.propDatas[2].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 2 + "Count", GameData.propDatas[2].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_45"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Shield:
                        UserAllInfo.allInfo.propDatas[3].propCount = GameData.propDatas[3].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 3 + "Count", GameData.propDatas[3].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_46"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.RevivalSprint:
                        UserAllInfo.allInfo.propDatas[4].propCount = GameData.propDatas[4].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 4 + "Count", GameData.propDatas[4].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_47"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Performance:
                        UserAllInfo.allInfo.propDatas[5].propCount = GameData.propDatas[5].propCount += contents[j].count;
                        CommonUtil.SetDataInt("Prop" + 5 + "Count", GameData.propDatas[5].propCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_48"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Cactus:
                        UserAllInfo.allInfo.weaponDatas[3].weaponCount = GameData.weaponDatas[3].weaponCount += contents[j].count;
                        CommonUtil.SetDataInt("Weapon" + 3 + "Count", GameData.weaponDatas[3].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_50"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Chain:
                        UserAllInfo.allInfo.weaponDatas[2].weaponCount = GameData.weaponDatas[2].weaponCount += contents[j].count;
                        CommonUtil.SetDataInt("Weapon" + 2 + "Count", GameData.weaponDatas[2].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_51"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Bat:
                        UserAllInfo.allInfo.weaponDatas[1].weaponCount = GameData.weaponDatas[1].weaponCount += contents[j].count;
                        CommonUtil.SetDataInt("Weapon" + 1 + "Count", GameData.weaponDatas[1].weaponCount, true);
                        TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_52"), contents[j].count, null);
                        break;
                    case (int)DynamicSpreeItemType.Motor:
                        MotorData data = MotorShowController.instance.GetMotorDataFromBack(contents[j].count);
                        // A locked motor is unlocked and marked not hired, both in memory and in
                        // storage. If the garage menu is open, the motor is brought into view
                        // unless it is already selected, and then the buy animation starts.
                        if (data.isLock)
                        {
                            GameData.motorDatas[contents[j].count].isLock = UserAllInfo.allInfo.motorDatas[contents[j].count].isLock = false;
                            CommonUtil.SetDataBool("Motor" + contents[j].count + "Lock", false);

                            GameData.motorDatas[contents[j].count].isHired = UserAllInfo.allInfo.motorDatas[contents[j].count].isHired = false;
                            CommonUtil.SetDataBool("Motor" + contents[j].count + "Hired", false);

                            data.Update();
                            TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_53") + MotorShowController.instance.GetMotorDataFromBack(contents[j].count).motorName, 1, null);
                            if (MenuRootController.instance.currentType() == MenuType.GARAGE)
                            {
                                if (MotorShowController.instance.SelectedMotor().motorIndex != contents[j].count)
                                {
                                    MotorShowController.instance.ShowByRealIndex(contents[j].count);
                                }
                                BuyMotorButton.instance.StartAnimation();
                            }
                        }
                        else
                        {
                            // An owned motor pays out its unlock cost the same way DataForServer
                            // counted it: gold for Gold costs, diamonds for Diamond and Lottery
                            // costs. It also sets isConvert.
                            switch (data.unLockCost.type)
                            {
                                case CostType.Gold:
                                    GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
                                    UserAllInfo.allInfo.gold = GameData.goldCount += data.unLockCost.Value;
                                    CommonUtil.SetDataInt("GoldCount", UserAllInfo.allInfo.gold, true);
                                    TalkingDataAnalytics.CurrencyReward(data.unLockCost.Value, true, spreeName);
                                    break;
                                case CostType.Diamond:
                                case CostType.Lottery:
                                    GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
                                    UserAllInfo.allInfo.diamond = GameData.diamondCount += data.unLockCost.Value;
                                    CommonUtil.SetDataInt("DiamondCount", UserAllInfo.allInfo.diamond, true);
                                    TalkingDataAnalytics.CurrencyReward(data.unLockCost.Value, false, spreeName);
                                    break;
                            }
                            isConvert = true;
                        }
                        break;
                    case (int)DynamicSpreeItemType.Season:
                        // Unlocks seasons 1 to count − 1 along with level 0 of each. A count of 3
                        // unlocks seasons 1 and 2; a count of 1 unlocks none.
                        for (int i = 1; i < contents[j].count; i++)
                        {
                            GameData.seasonDatas[i].isLock = UserAllInfo.allInfo.seasonDatas[i].isLock = false;
                            CommonUtil.SetDataBool("Season" + i + "Lock", false);

                            GameData.seasonDatas[i].levelDatas[0].isLock = UserAllInfo.allInfo.seasonDatas[i].levelDatas[0].isLock = false;
                            TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_54") + i + "L:0", 1, null);
                            CommonUtil.SetDataBool("Season" + i + "Level" + 0 + "Lock", false);
                            TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_55") + i, 1, null);
                        }
                        break;
                    case (int)DynamicSpreeItemType.AddNitrogen:
                            UserAllInfo.allInfo.propDatas[7].propCount = GameData.propDatas[7].propCount += contents[j].count;
                            CommonUtil.SetDataInt("Prop" + 7 + "Count", GameData.propDatas[7].propCount, true);
                            TalkingDataAnalytics.ItemPurchase(XLocalization.Translator.Localize("COMMONUTIL_49"), contents[j].count, null);
                            break;
			        default:
				        break;
                    }
			    }
		    }
		    // One-time sprees are flagged as bought, in memory and in storage under the spree id.
		    // DynamicSpreeShow hides its tile once hasBuy is true.
		    if (!isBuyMore)
		    {
                hasBuy = true;
                CommonUtil.SetDataBool("Spree" + spreeId, true);
		    }
		    // A first spree also sets the global first-spree flag, which makes FirstSpreeButton
		    // hide itself.
		    if (costType == SpreeCostType.FirstSpree) {
                GameData.hasBuyFirstSpree = UserAllInfo.allInfo.settingDatas.hasBuyFirstSpree = true;
                CommonUtil.SetDataBool("hasBuyFirstSpree", true);
		    }
        }
	}

}

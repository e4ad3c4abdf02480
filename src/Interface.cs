/*
 * Wraps every request the game sends to its server through WebManager.Ins.Send, grouped by what it
 * changes. Calls that change the player's goods first apply the new value to GameData,
 * UserAllInfo.allInfo and the prefs, then post, and that local change stays whatever the server
 * answers. Three helpers shape the callback: PostCode passes on the raw code and applies any user
 * record in the answer, PostSave reports whether the code was CodeSuccess, and PostGet applies the
 * answer through its onAnswer only on success before reporting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UI;

/// <summary>
/// The game's calls to its server. Each call first does its local part (GameData, UserAllInfo and
/// the saved prefs), then sends the request through WebManager; the callback runs when the answer
/// comes, on a later frame. Account calls answer the server's code, -1 when there is no answer;
/// the others answer whether the server answered.
/// </summary>
public static class Interface
{
	/// <summary>
	/// The only code taken as success; any other code, -1 included, is a failure to the bool
	/// callbacks.
	/// </summary>
	public const int CodeSuccess = 10000;

	public static bool isNetworkConnected()
	{
		return BillingManager.isNetworkConnected();
	}

	#region 请求
	/// <summary>
	/// Every request goes through here; the callback receives the answer object, which CodeOf reads
	/// as -1 when it is null.
	/// </summary>
	private static void Post(string action, JObject data, Action<JObject> onAnswer)
	{
		WebManager.Ins.Send(action, data, onAnswer);
	}

	private static int CodeOf(JObject answer)
	{
		// A null answer becomes -1; otherwise the code field is cast to int.
		return answer == null ? -1 : (int)answer["code"];
	}

	/// <summary>
	/// Sends a request whose answer is only a code; a successful login or account answer also
	/// carries the player's record.
	/// </summary>
	private static void PostCode(string action, JObject data, Action<int> onDone)
	{
		Post(action, data, (answer) =>
		{
			// The user record is applied before onDone, so the callback already sees the new
			// nickname and login dates.
			if (answer != null && answer["user"] != null)
			{
				SetUserInfo((JObject)answer["user"]);
			}
			if (onDone != null)
			{
				onDone(CodeOf(answer));
			}
		});
	}

	/// <summary>
	/// Sends a request whose local part is already done; onDone tells whether the server answered.
	/// </summary>
	private static void PostSave(string action, JObject data, Action<bool> onDone)
	{
		Post(action, data, (answer) =>
		{
			if (onDone != null)
			{
				onDone(CodeOf(answer) == CodeSuccess);
			}
		});
	}

	/// <summary>
	/// Sends a request for data; onAnswer fills the game with it, then onDone tells whether it came.
	/// </summary>
	private static void PostGet(string action, JObject data, Action<JObject> onAnswer, Action<bool> onDone)
	{
		Post(action, data, (answer) =>
		{
			bool success = CodeOf(answer) == CodeSuccess;
			if (success)
			{
				// onAnswer runs only on success, so it can read its fields without checking the
				// code; it is called without a null check, while onDone may be null.
				onAnswer(answer);
			}
			if (onDone != null)
			{
				onDone(success);
			}
		});
	}

	/// <summary>
	/// The player's record from the server: nickname, head icon, experience and the dates of the
	/// daily reward.
	/// </summary>
	private static void SetUserInfo(JObject user)
	{
		UserAllInfo info = UserAllInfo.allInfo;
		// A missing username keeps the current one; the other missing fields fall back to empty or
		// 0, and isMonthAvailable to true.
		info.username = (string)user["username"] ?? info.username;
		info.nickname = (string)user["nickname"] ?? string.Empty;
		info.iconID = (int?)user["iconID"] ?? 0;
		info.exe = (int?)user["exe"] ?? 0;
		info.isMonthAvailable = (bool?)user["isMonthAvailable"] ?? true;
		info.loginYear = (int?)user["loginYear"] ?? 0;
		info.loginWeekOfYear = (int?)user["loginWeekOfYear"] ?? 0;
		info.loginDayOfWeek = (int?)user["loginDayOfWeek"] ?? 0;
		info.loginCount = (int?)user["loginCount"] ?? 0;
		info.getrwdyear = (int?)user["getrwdyear"] ?? 0;
		info.getrwdweek = (int?)user["getrwdweek"] ?? 0;
		info.getrwdday = (int?)user["getrwdday"] ?? 0;
	}
	#endregion

	#region 账号
	public static void CheckUsername(string username, int channelId, int versionId, Action<int> onDone)
	{
		PostCode("CheckUsername", new JObject { { "channelId", channelId }, { "versionId", versionId } }, onDone);
	}

	public static void ThirdLogin(int channelId, string uid, Action<int> onDone)
	{
		PostCode("ThirdLogin", new JObject { { "channelId", channelId }, { "uid", uid } }, onDone);
	}

	public static void LoginAccount(string account, string password, Action<int> onDone)
	{
		PostCode("LoginAccount", new JObject { { "account", account }, { "password", password } }, onDone);
	}

	public static void QuickLoginAccount(string username, Action<int> onDone)
	{
		PostCode("QuickLoginAccount", new JObject(), onDone);
	}

	public static void RegistAccount(string account, string password, Action<int> onDone)
	{
		PostCode("RegistAccount", new JObject { { "account", account }, { "password", password } }, onDone);
	}

	/// <summary>
	/// Binds the guest to an email account; once bound, the account and password are the player's.
	/// </summary>
	public static void BindingAccount(string account, string password, Action<int> onDone)
	{
		// The credentials are stored, and auto login turned on, only when the server accepts the
		// binding. onDone is called here without a null check, so callers must pass one.
		PostCode("BindingAccount", new JObject { { "account", account }, { "password", password } }, (code) =>
		{
			if (code == CodeSuccess)
			{
				UserAllInfo.allInfo.account = account;
				UserAllInfo.allInfo.password = password;
				GameData.isAutoLogin = true;
			}
			onDone(code);
		});
	}

	public static void GetVerificationCode(string account, Action<int> onDone)
	{
		PostCode("GetVerificationCode", new JObject { { "account", account } }, onDone);
	}

	public static void UpdatePassword(string account, string password, string code, Action<int> onDone)
	{
		PostCode("UpdatePassword", new JObject { { "account", account }, { "password", password }, { "code", code } }, onDone);
	}

	public static void GetNickName(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetNickName", new JObject(), (answer) =>
		{
			// A missing nickname becomes an empty string.
			UserAllInfo.allInfo.nickname = (string)answer["nickname"] ?? string.Empty;
		}, onDone);
	}
	#endregion

	#region 货币
	private static void SetGold(int newGold)
	{
		// Gold lives in three places that must agree: UserAllInfo, GameData and the GoldCount pref
		// that Load reads.
		UserAllInfo.allInfo.gold = GameData.goldCount = newGold;
		CommonUtil.SetDataInt("GoldCount", newGold);
	}

	private static void SetDiamond(int newDiamond)
	{
		UserAllInfo.allInfo.diamond = GameData.diamondCount = newDiamond;
		CommonUtil.SetDataInt("DiamondCount", newDiamond);
	}

	/// <summary>
	/// Every currency save sends both balances, read from GameData after the Set calls, so the
	/// server receives totals, not changes.
	/// </summary>
	private static JObject Balances()
	{
		return new JObject { { "gold", GameData.goldCount }, { "diamond", GameData.diamondCount } };
	}

	/// <summary>
	/// newGold is the new total, not a change: with 500 held, GoldChange(600, false) leaves 600 and
	/// sends 600.
	/// </summary>
	public static void GoldChange(int newGold, bool isRecharge, Action<bool> onDone = null)
	{
		SetGold(newGold);
		JObject data = Balances();
		data["isRecharge"] = isRecharge;
		PostSave("SaveUser", data, onDone);
	}

	/// <summary>
	/// A recharge brings on the purchase that waited for diamonds.
	/// </summary>
	public static void DiamondChange(int newDiamond, bool isRecharge, Action<bool> onDone = null)
	{
		SetDiamond(newDiamond);
		if (isRecharge)
		{
			// Runs right after the new balance is set and before the server answers, so the queued
			// purchase sees the recharged diamonds.
			DiamondBuyQueue.instance.ExecuteNext();
		}
		JObject data = Balances();
		data["isRecharge"] = isRecharge;
		PostSave("SaveUser", data, onDone);
	}

	public static void DiamondBuyGold(int newDiamond, int newGold, Action<bool> onDone)
	{
		SetDiamond(newDiamond);
		SetGold(newGold);
		PostSave("SaveUser", Balances(), onDone);
	}

	public static void HasRechargeDiamond()
	{
		GameData.hasRechargeDiamond = true;
		CommonUtil.SetDataBool("hasRechargeDiamond", true);
		// Only the flag is sent; the balances are not.
		PostSave("SaveUser", new JObject { { "hasRechargeDiamond", true } }, null);
	}

	public static void ReportOrder(CostInfo cost, string orderId)
	{
		// The price is read from cost.Value alongside its payCode.
		PostSave("ReportOrder", new JObject { { "orderId", orderId }, { "payCode", cost.payCode }, { "price", cost.Value } }, null);
	}

	public static void QueryOrder(string orderId, bool isSilent, Action<int> onDone)
	{
		PostCode("QueryOrder", new JObject { { "orderId", orderId } }, onDone);
	}

	/// <summary>
	/// The month card is bought: the server opens it and grants its daily diamonds.
	/// </summary>
	public static void CheckMonthSpree(bool isAutoBuy, Action<bool> onDone)
	{
		PostGet("CheckMonthSpree", new JObject { { "isAutoBuy", isAutoBuy } }, (answer) =>
		{
			// The granted diamonds are added to the current balance: 100 held and 30 in the answer
			// gives 130, saved to prefs.
			UserAllInfo.allInfo.isMonthAvailable = (bool)answer["isMonthAvailable"];
			SetDiamond(GameData.diamondCount + (int)answer["diamond"]);
		}, onDone);
	}
	#endregion

	#region 道具和摩托
	private static void SetProp(int propIndex, int newCount)
	{
		UserAllInfo.allInfo.propDatas[propIndex].propCount = GameData.propDatas[propIndex].propCount = newCount;
		CommonUtil.SetDataInt("Prop" + propIndex + "Count", newCount);
	}

	public static void PropCountChange(int propIndex, int newCount, Action<bool> onDone = null)
	{
		SetProp(propIndex, newCount);
		// Only the changed prop's count is sent, under the key "prop" + index, e.g. "prop3".
		PostSave("SaveUser", new JObject { { "prop" + propIndex, newCount } }, onDone);
	}

	public static void PropFree(int propIndex, bool isFree, int newCount, Action<bool> onDone)
	{
		// The free flag is saved locally and in prefs, but only the count goes to the server.
		UserAllInfo.allInfo.propDatas[propIndex].isFree = GameData.propDatas[propIndex].isFree = isFree;
		CommonUtil.SetDataBool("Prop" + propIndex + "Free", isFree);
		SetProp(propIndex, newCount);
		PostSave("SaveUser", new JObject { { "prop" + propIndex, newCount } }, onDone);
	}

	public static void DiamondBuyProp(int propIndex, int newCount, int newDiamond, Action<bool> onDone = null)
	{
		SetDiamond(newDiamond);
		SetProp(propIndex, newCount);
		JObject data = Balances();
		data["prop" + propIndex] = newCount;
		PostSave("SaveUser", data, onDone);
	}

	public static void GoldBuyProp(int propIndex, int newCount, int newGold, Action<bool> onDone)
	{
		SetGold(newGold);
		SetProp(propIndex, newCount);
		JObject data = Balances();
		data["prop" + propIndex] = newCount;
		PostSave("SaveUser", data, onDone);
	}

	private static void UnlockMotor(int motorIndex)
	{
		// Unlocking also clears the hired flag, so a hired motor that is bought becomes owned
		// rather than hired.
		UserAllInfo.allInfo.motorDatas[motorIndex].isLock = GameData.motorDatas[motorIndex].isLock = false;
		UserAllInfo.allInfo.motorDatas[motorIndex].isHired = GameData.motorDatas[motorIndex].isHired = false;
		CommonUtil.SetDataBool("Motor" + motorIndex + "Lock", false);
		CommonUtil.SetDataBool("Motor" + motorIndex + "Hired", false);
	}

	public static void DiamondUnlockMotor(int newDiamond, int motorIndex, Action<bool> onDone)
	{
		SetDiamond(newDiamond);
		UnlockMotor(motorIndex);
		JObject data = Balances();
		data["motor" + motorIndex] = true;
		PostSave("SaveUser", data, onDone);
	}

	public static void GoldUnlockMotor(int newGold, int motorIndex, Action<bool> onDone)
	{
		SetGold(newGold);
		UnlockMotor(motorIndex);
		JObject data = Balances();
		data["motor" + motorIndex] = true;
		PostSave("SaveUser", data, onDone);
	}

	public static void MotorHired(int newGold, int motorIndex, int hiredTimes, Action<bool> onDone)
	{
		SetGold(newGold);
		// hiredTimes is the new total of hires passed by the caller, not a count added here.
		UserAllInfo.allInfo.motorDatas[motorIndex].isHired = GameData.motorDatas[motorIndex].isHired = true;
		UserAllInfo.allInfo.motorDatas[motorIndex].hiredTimes = GameData.motorDatas[motorIndex].hiredTimes = hiredTimes;
		CommonUtil.SetDataBool("Motor" + motorIndex + "Hired", true);
		CommonUtil.SetDataInt("Motor" + motorIndex + "HiredTimes", hiredTimes);
		PostSave("SaveUser", Balances(), onDone);
	}

	public static void MotorUnitLevelUp(int motorIndex, int unitIndex, int newGrade, int newGold, int newDiamond, Action<bool> onDone)
	{
		SetGold(newGold);
		SetDiamond(newDiamond);
		// Both balances are set, so a level up paid in one currency passes the other unchanged.
		UserAllInfo.allInfo.motorDatas[motorIndex].motorUnits[unitIndex].unitGrade =
			GameData.motorDatas[motorIndex].motorUnits[unitIndex].unitGrade = newGrade;
		CommonUtil.SetDataInt("Motor" + motorIndex + "Unit" + unitIndex + "Grade", newGrade);
		PostSave("SaveUser", Balances(), onDone);
	}

	public static void NeedUpdateGuideChange(bool isNeed, Action<bool> onDone)
	{
		GameData.isNeedUpdateGuide = isNeed;
		CommonUtil.SetDataBool("isNeedUpdateGuide", isNeed);
		// Sends an empty SaveUser; the guide flag itself is kept only locally and in prefs.
		PostSave("SaveUser", new JObject(), onDone);
	}

	public static void UpdateTipseeChange(bool isSee)
	{
		// Local only: nothing is sent to the server.
		GameData.isUpdateTipSee = isSee;
		CommonUtil.SetDataBool("isUpdateTipSee", isSee);
	}
	#endregion

	#region 任务和签到
	public static void MissionChange(int missionIndex, int missionLevel, int exeCount, MissionState state, Action<bool> onDone)
	{
		// exeCount is not stored; progress is recomputed from MissionDataCollector by
		// AllMissionsController.
		GameData.missionDatas[missionIndex].missionLevel = missionLevel;
		GameData.missionDatas[missionIndex].state = state;
		CommonUtil.SetDataInt("Mission" + missionIndex + "Level", missionLevel);
		CommonUtil.SetDataInt("Mission" + missionIndex + "State", (int)state);
		PostSave("SaveUser", new JObject(), onDone);
	}

	public static void MissionStateChange(int missionIndex, MissionState state, Action<bool> onDone)
	{
		GameData.missionDatas[missionIndex].state = state;
		CommonUtil.SetDataInt("Mission" + missionIndex + "State", (int)state);
		PostSave("SaveUser", new JObject(), onDone);
	}

	/// <summary>
	/// Sends the mission counters of MissionDataCollector.
	/// </summary>
	public static void MissionCountChange(Action<bool> onDone)
	{
		// The counters are serialized whole from UserAllInfo.allInfo.missionCount by Json.NET.
		PostSave("SaveUser", new JObject { { "missionCount", JObject.FromObject(UserAllInfo.allInfo.missionCount) } }, onDone);
	}

	/// <summary>
	/// The daily reward is claimed: the claim date is today and the count of this week's claims.
	/// </summary>
	public static void LoginCountChange(int count, int year, int week, int day, Action<bool> onDone)
	{
		UserAllInfo info = UserAllInfo.allInfo;
		// The claim date is kept only in UserAllInfo, not in GameData or the prefs.
		info.loginCount = count;
		info.getrwdyear = year;
		info.getrwdweek = week;
		info.getrwdday = day;
		PostSave("LoginCountChange", new JObject { { "loginCount", count }, { "getrwdyear", year }, { "getrwdweek", week }, { "getrwdday", day } }, onDone);
	}
	#endregion

	#region 特惠
	/// <summary>
	/// The bundle's rewards are granted: the payload holds the new totals ("g", "d", "p1".."p7",
	/// "w1".."w3"), the motor "m", the season count "s" and the first-recharge flag "f".
	/// </summary>
	public static void GetSpreeAward(Dictionary<string, int> data, Action<bool> onDone)
	{
		// The keys and totals come from the caller and are forwarded as they are, with no local
		// change.
		PostSave("SaveUser", JObject.FromObject(data), onDone);
	}
	#endregion

	#region 比赛
	public static void GetCompetitionReward(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetCompetitionReward", new JObject(), (answer) =>
		{
			CompetitionController controller = CompetitionController.instance;
			// playerRewards keeps every reward in the answer; each finished competition then
			// gathers the ones with its actId.
			controller.playerRewards = answer["rewards"].ToObject<CompetitionFinishReward[]>();
			JArray finished = (JArray)answer["finished"];
			controller.finishedCompetitions = new FinishedCompetition[finished.Count];
			controller.finishedRewards = new ArrayList[finished.Count];
			for (int i = 0; i < finished.Count; i++)
			{
				FinishedCompetition comp = finished[i].ToObject<FinishedCompetition>();
				// Slot 0 of rewardInfo holds the competition's actId, which GetAward reads back;
				// slots from 1 up sum award counts by type, so awardtype 2 adds into slot 3.
				comp.calculatedRewardInfo.rewardInfo[0] = comp.actId;
				controller.finishedRewards[i] = new ArrayList();
				foreach (CompetitionFinishReward reward in controller.playerRewards)
				{
					if (reward.actid == comp.actId)
					{
						comp.calculatedRewardInfo.rewardInfo[1 + reward.awardtype] = (int)comp.calculatedRewardInfo.rewardInfo[1 + reward.awardtype] + reward.awardcount;
						controller.finishedRewards[i].Add(CommonUtil.getRewardByType(reward.awardtype, reward.awardcount));
					}
				}
				controller.finishedCompetitions[i] = comp;
			}
			// hasReward is true when any reward came, whichever competition it belongs to.
			controller.hasReward = controller.playerRewards.Length > 0;
			// 比赛列表打开时, 它显示新的奖励和比赛状态
			if (CompetitionSummaryController.Instance != null && CompetitionSummaryController.Instance.gameObject.activeInHierarchy)
			{
				// A second request refreshes the competition list, and the open summary updates
				// once that answer comes, whatever its result.
				GetCompetitionInfo(false, (getCompInfo) => CompetitionSummaryController.Instance.UpdateInfo());
			}
		}, onDone);
	}

	public static void GetNewComp(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetNewComp", new JObject(), (answer) =>
		{
			CompetitionController.instance.newComp = (string)answer["newComp"] ?? string.Empty;
			// hasComp is false when the answer has no newComp or an empty one.
			CompetitionController.instance.hasComp = !string.IsNullOrEmpty(CompetitionController.instance.newComp);
		}, onDone);
	}

	public static void GetCompetitionInfo(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetCompetitionInfo", new JObject(), (answer) =>
		{
			// The competitions are parsed from the field's JSON text, then UpdateData refreshes
			// the controller from them.
			CompetitionController.instance.competitions = JsonConvert.DeserializeObject<CompetitionDatas[]>(answer["competitions"].ToString());
			CompetitionController.instance.UpdateData();
		}, onDone);
	}

	public static void GetMyRanking(bool isShowWait, CompetitionDatas comp, Action<bool> onDone)
	{
		PostGet("GetMyRanking", new JObject { { "actId", comp.actId } }, (answer) =>
		{
			// The ranking is stored on the comp object passed in; hasMyRanking is false for a
			// ranking of 0 or less.
			comp.playerRanking = (int)answer["ranking"];
			comp.recordTime = (float)answer["recordTime"];
			CompetitionController.instance.compResults = answer["results"].ToObject<CompetitionResult[]>();
			CompetitionController.instance.hasPlayersRanking = CompetitionController.instance.compResults.Length > 0;
			CompetitionController.instance.hasMyRanking = comp.playerRanking > 0;
		}, onDone);
	}

	public static void PostCompetitionInfo(bool isShowWait, int actId, float overTime, int motorIndex, int isFirstPlace, Action<bool> onDone)
	{
		PostSave("PostCompetitionInfo", new JObject { { "actId", actId }, { "recordTime", overTime }, { "motorId", motorIndex }, { "isFirst", isFirstPlace } }, onDone);
	}

	public static void CompetitionEnd(bool isShowWait, int newGold, int newDiamond, int motorIndex, int weaponIndex, Action<bool> onDone)
	{
		SetGold(newGold);
		SetDiamond(newDiamond);
		JObject data = Balances();
		data["motorId"] = motorIndex;
		data["weaponId"] = weaponIndex;
		PostSave("SaveUser", data, onDone);
	}

	public static void GetAward(bool isShowWait, CalculatedRewardInfo rewardInfo, Action<bool> onDone)
	{
		// The competition is named by slot 0 of rewardInfo, which GetCompetitionReward fills with
		// the actId.
		PostSave("GetAward", new JObject { { "actId", (int)rewardInfo.rewardInfo[0] } }, onDone);
	}

	public static void GetTelAndAddress(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetTelAndAddress", new JObject(), (answer) =>
		{
			CompetitionController.instance.telAndAddress = answer["contact"].ToObject<TelAndAddress>();
		}, onDone);
	}

	public static void PostTelAndAddress(bool isShowWait, string tel, string address, string qq, Action<bool> onDone)
	{
		PostSave("PostTelAndAddress", new JObject { { "phone", tel }, { "address", address }, { "qq", qq } }, onDone);
	}

	/// <summary>
	/// Redeems a gift code; on success its rewards, by award type, are in exchangeRewardsArray.
	/// </summary>
	public static void PostExchangeCode(bool isShowWait, string code, Action<int> onDone)
	{
		// Calls Post directly rather than PostCode, so no user record is applied; the rewards are
		// set only on CodeSuccess, and onDone is called without a null check.
		Post("PostExchangeCode", new JObject { { "code", code } }, (answer) =>
		{
			if (CodeOf(answer) == CodeSuccess)
			{
				CompetitionController.instance.exchangeRewardsArray = JsonConvert.DeserializeObject<ExchangeRewardData>(answer["data"].ToString()).exchangeRewardsArray;
			}
			onDone(CodeOf(answer));
		});
	}
	#endregion

	#region 多人和排行
	public static void GetMultiRewardInfo(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetMultiRewardInfo", new JObject(), (answer) =>
		{
			// Slot 0 of RewardInfo takes the classic rewards and slot 1 the knockout ones.
			MuiltyplayerController.instance.RewardInfo[0].SetRewardInfo((JObject)answer["classic"]);
			MuiltyplayerController.instance.RewardInfo[1].SetRewardInfo((JObject)answer["knockout"]);
			MuiltyplayerController.instance.CurrentPlayerCount = (int)answer["playerCount"];
		}, onDone);
	}

	public static void GetMultiAi(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetMultiAi", new JObject(), (answer) =>
		{
			// The opponents are replaced whole with the answer's list.
			MatchMuityplayerController.instance.MultiAis = answer["ai"].ToObject<MultiAi[]>();
		}, onDone);
	}

	public static void GetRankList(bool isShowWait, Action<bool> onDone)
	{
		PostGet("GetRankList", new JObject(), (answer) =>
		{
			// The ranks object is handed to RankController unread.
			RankController.instance.UpdateRankData((JObject)answer["ranks"]);
		}, onDone);
	}
	#endregion
}

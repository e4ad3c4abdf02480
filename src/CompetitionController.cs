/*
 * Keeps the competition list and turns a chosen competition into the level settings for the race.
 * CompetitionController is a singleton component whose public arrays hold competitions, results
 * and rewards. UpdateData refreshes each entry's isNew flag, and the counting helpers read that
 * flag. SelectCompLevelData fills a LevelData from a CompetitionDatas entry, using GetLevelMap and
 * GetAiInfo to translate numeric map, motor and weapon ids. MultiRewardInfo and MultiReward turn a
 * reward JSON object into eight slots of typed entries with localized names and icons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLocalization;

public class CompetitionController:MonoBehaviour
{	
	/// <summary>
	/// Assigned in Awake, so it is null until this component's Awake has run, and a later
	/// instance's Awake replaces it.
	/// </summary>
	public static CompetitionController instance;

	public CompetitionDatas[] competitions;//比赛数据（暂时8个，一对一比赛8个格子）
	public CompetitionResult[] compResults;//比赛结算结果
	public CompetitionFinishReward[] playerRewards;
	public FinishedCompetition[] finishedCompetitions;
	public System.Collections.ArrayList[] finishedRewards;
	/// <summary>
	/// Holds the LevelData last filled by SelectCompLevelData; GetLevelMap writes into it through
	/// this field.
	/// </summary>
	public LevelData compLevelData;

	public TelAndAddress telAndAddress = null;//领取比赛奖励客服和地址

	public bool hasComp = false;//网络是否返回比赛数据
	public bool hasPlayersRanking = false;	//网络是否返回前十位的玩家比赛结算排行
	public bool hasMyRanking = false;//网络是否返回玩家本身比赛结算排名
	public bool hasReward = false;//网络是否返回本身比赛结算奖励
	public string newComp = string.Empty;//新解锁的比赛ActId
	public string tempComp = string.Empty;
	public System.Collections.ArrayList exchangeRewards;	//竞速道具兑换信息列表
	public int[] exchangeRewardsArray;

	void Awake()
	{
		instance = this;
	}

	public void UpdateData()
	{
		// With no competition list yet, nothing is refreshed.
		if(competitions == null)
		{
			return;
		}

		for(int i = 0; i < competitions.Length; i++)
		{
			// The key is built from the id, so actId 12 reads "Comp12New", with true passed as the
			// second argument.
			competitions[i].isNew = CommonUtil.GetDataBool("Comp" + competitions[i].actId + "New", true);
		}
	}

	//获取比赛总数
	public int GetCompCount()
	{
		return competitions == null ? 0 : competitions.Length;
	}

	//获取还没有进入栏位的比赛数量
	public int GetNewCompCount()
	{
		// Returns 0 while competitions is null; because isNew starts true, every entry counts
		// until UpdateData has set the flags.
		int count = 0;
		if(competitions != null)
		{
			for(int i = 0; i < competitions.Length; i++)
			{
				if(competitions[i].isNew)
				{
					count++;
				}
			}
		}

		return count;
	}

	//通过比赛Id获取比赛详细信息
	public CompetitionDatas GetCompetitionById(int actId)
	{
		// Linear search that returns the first entry with a matching actId, or null when none
		// matches; it expects competitions to be non-null.
		foreach(CompetitionDatas comp in competitions)
		{
			if(comp.actId == actId)
			{
				return comp;
			}
		}

		return null;
	}

	//设置比赛选择数据
	public LevelData SelectCompLevelData(CompetitionDatas data)
	{
		// Starts from CompetitionSummaryController.Instance.compLevel and overwrites its fields
		// from data; this assignment must come before GetLevelMap, which writes through
		// compLevelData.
		compLevelData = CompetitionSummaryController.Instance.compLevel;

		compLevelData.isNeedUpdate = false;

		compLevelData.levelName = data.actName;

		compLevelData.lapCount = data.lapCount;

		// Both fields come from actDirection: 1 gives isReverse true and spawnIndex 1, and 0 gives
		// false and 0; any other value gives isReverse false but still becomes the spawn index.
		compLevelData.isReverse = data.actDirection == 1;
		compLevelData.spawnIndex = data.actDirection;

		// Only actModel 1 selects fence mode; any other value, including 0, means classic.
		compLevelData.levelType = data.actModel == 1 ? LevelType.CompetitionFence : LevelType.CompetitionClassic;

		if(compLevelData.levelType == LevelType.CompetitionFence)
		{
			// Fence races get an empty AI list and a player count of 1 in each of the three
			// entries, while classic races take AI from data.ai and use 8 in each.
			compLevelData.aiInfos = new LevelAIInfo[0];
			compLevelData.playerCount = new int[]{1, 1, 1};
		}
		else
		{
			compLevelData.aiInfos = GetAiInfo(data.ai);
			compLevelData.playerCount = new int[]{8, 8, 8};
		}

		// An id outside 0–17 changes nothing, so the level keeps the levelMap and levelScene it
		// already had.
		GetLevelMap(data.actMap);

		return compLevelData;
	}

	/// <summary>
	/// Maps ids 0–17 to a map icon name and a scene name; the ids are not grouped by scene, so 6, 7
	/// and 12 all load Level_Snow.
	/// </summary>
	private void GetLevelMap(int mapId)
	{
		switch(mapId)
		{
			case 0:
				compLevelData.levelMap = "Icon_Map_Bridge_1";
				compLevelData.levelScene = "Level_Bridge";
				break;
			case 1:
				compLevelData.levelMap = "Icon_Map_Bridge_2";
				compLevelData.levelScene = "Level_Bridge";
				break;
			case 2:
				compLevelData.levelMap = "Icon_Map_Bridge_3";
				compLevelData.levelScene = "Level_Bridge";
				break;
			case 3:
				compLevelData.levelMap = "Icon_Map_City_1";
				compLevelData.levelScene = "Level_City";
				break;
			case 4:
				compLevelData.levelMap = "Icon_Map_City_2";
				compLevelData.levelScene = "Level_City";
				break;
			case 5:
				compLevelData.levelMap = "Icon_Map_City_3";
				compLevelData.levelScene = "Level_City";
				break;
			case 6:
				compLevelData.levelMap = "Icon_Map_Snow_1";
				compLevelData.levelScene = "Level_Snow";
				break;
			case 7:
				compLevelData.levelMap = "Icon_Map_Snow_2";
				compLevelData.levelScene = "Level_Snow";
				break;
			case 8:
				compLevelData.levelMap = "Icon_Map_Dust_1";
				compLevelData.levelScene = "Level_Dust";
				break;
			case 9:
				compLevelData.levelMap = "Icon_Map_Dust_2";
				compLevelData.levelScene = "Level_Dust";
				break;
			case 10:
				compLevelData.levelMap = "Icon_Map_Mountain_1";
				compLevelData.levelScene = "Level_Mountain";
				break;
			case 11:
				compLevelData.levelMap = "Icon_Map_Mountain_2";
				compLevelData.levelScene = "Level_Mountain";
				break;
			case 12:
				compLevelData.levelMap = "Icon_Map_Snow_3";
				compLevelData.levelScene = "Level_Snow";
				break;
			case 13:
				compLevelData.levelMap = "Icon_Map_Dust_3";
				compLevelData.levelScene = "Level_Dust";
				break;
			case 14:
				compLevelData.levelMap = "Icon_Map_Mountain_3";
				compLevelData.levelScene = "Level_Mountain";
				break;
			case 15:
				compLevelData.levelMap = "Icon_Map_Space_1";
				compLevelData.levelScene = "Level_Space";
				break;
			case 16:
				compLevelData.levelMap = "Icon_Map_Space_2";
				compLevelData.levelScene = "Level_Space";
				break;
			case 17:
				compLevelData.levelMap = "Icon_Map_Space_3";
				compLevelData.levelScene = "Level_Space";
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Builds a fixed array of 9 slots and fills them by position from ai; with 5 AI entries, slots
	/// 5 to 8 stay null.
	/// </summary>
	private LevelAIInfo[] GetAiInfo(AiDatas[] ai)
	{
		LevelAIInfo[] aiInfos = new LevelAIInfo[9];

		for(int i = 0; i < ai.Length; i++)
		{
			aiInfos[i] = new LevelAIInfo ();

			// personId is copied straight into aiLevel.
			aiInfos[i].aiLevel = ai[i].personId;

			// motorId values 0–14 each pick one MotorType, and any other id falls back to
			// ChuangZhanJi, the same type as id 10.
			switch(ai[i].motorId)
			{
				case 0:
                    aiInfos[i].motorType = MotorType.HaoJue;
					break;
				case 1:
                    aiInfos[i].motorType = MotorType.LiFan;
					break;
				case 2:
                    aiInfos[i].motorType = MotorType.ChuanQi;
					break;
				case 3:
					aiInfos[i].motorType = MotorType.LinMu;
					break;
				case 4:
					aiInfos[i].motorType = MotorType.YAMAHA;
					break;
				case 5:
					aiInfos[i].motorType = MotorType.BenTian;
					break;
                case 6:
                    aiInfos[i].motorType = MotorType.HaLei;
                    break;
                case 7:
                    aiInfos[i].motorType = MotorType.BaoMa;
                    break;
                case 8:
                    aiInfos[i].motorType = MotorType.DaoQi;
                    break;
                case 9:
                    aiInfos[i].motorType = MotorType.FaLaLi;
                    break;
                case 10:
                    aiInfos[i].motorType = MotorType.ChuangZhanJi;
                    break;
                case 11:
                    aiInfos[i].motorType = MotorType.DuKaBin;
                    break;
                case 12:
                    aiInfos[i].motorType = MotorType.ChaoNeng;
                    break;
                case 13:
                    aiInfos[i].motorType = MotorType.BianFuZhanChe;
                    break;
                case 14:
                    aiInfos[i].motorType = MotorType.Lutesi;
                    break;
				default:
					aiInfos[i].motorType = MotorType.ChuangZhanJi;
					break;
			}
			// Only weaponId 0–3 are handled; any other id leaves weaponType unassigned by this
			// method.
			switch(ai[i].weaponId)
			{
				case 0:
					aiInfos[i].weaponType = WeaponType.Boots;
					break;
				case 1:
					aiInfos[i].weaponType = WeaponType.Bat;
					break;
				case 2:
					aiInfos[i].weaponType = WeaponType.Chain;
					break;
				case 3:
					aiInfos[i].weaponType = WeaponType.Cactus;
					break;
			}
		}
		
		return aiInfos;
	}
}

//比赛数据类
[System.Serializable]
public class CompetitionDatas
{
	public int actId;//比赛ID
	/// <summary>
	/// JsonIgnore members are skipped by Newtonsoft, so after deserialization they keep their
	/// initial values; UpdateData sets isNew later.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
	public bool isNew = true;//是否是新解锁比赛
	public int lapCount;//圈数
	public string actName;//比赛名称
	public int finishTime;//比赛持续时间
	public int actMap;//关卡ID
	public int actDirection;//关卡方向
	public int actModel;//比赛模式
	public int isFinish;//是否已完成该比赛
	public int playerNum;//已报名数目
	public int isFirst;//是否是第一个报名的玩家
	//解锁条件
	public string limits;
	//AI数据
	public AiDatas[] ai;
	//奖励
	public CompetitionReward[] award;
	[Newtonsoft.Json.JsonIgnore]
	public int playerRanking = 0;//玩家排名
	[Newtonsoft.Json.JsonIgnore]
	public float recordTime = 0;//比赛用时
	/// <summary>
	/// Recomputed on every read by passing finishTime's decimal text to UI.UIInfo.GetTime.
	/// </summary>
	[Newtonsoft.Json.JsonIgnore]
	public DateTime EndTime {
		get{
			return UI.UIInfo.GetTime(finishTime.ToString());
		}
	}
}

[System.Serializable]
public class AiDatas
{
	public int aiId;//aiId
	public int personId;//ai等级
	public int motorId;//摩托车
	public int weaponId;//道具
}

[System.Serializable]
public class CompetitionReward
{
	public int actid;//比赛ID
	public int ranking;//名次
	public int condition;//1点第一名赛道用时才有用
	public string timebefore;
	public int awardtype;//奖励类型
	public int awardcount;//数量
}

[System.Serializable]
public class CompetitionFinishReward
{
	public int actid;//比赛id
	public int awardtype;//奖励类型
	public int awardcount;//奖励数量
	public int actmap;//比赛地图
	public string actname;//比赛名字
	public override string ToString ()
	{
		return string.Format ("[CompetitionFinishReward: actid={0}, awardtype={1}, awardcount={2}, actmap={3}, actname={4}]", actid, awardtype, awardcount, actmap, actname);
	}
}

[System.Serializable]
public class CompetitionResult//竞速排名
{
	public string nickName;//玩家名(
	public int motorId;//摩托车id
	public int ranking;//比赛排名(
	public float recordTime;//比赛用时(

}

public class FinishedCompetition
{
	public int actId;
	public int actMap;
	public string actName;
	public CalculatedRewardInfo calculatedRewardInfo;
	public bool isGetReward;

	public FinishedCompetition()
	{
		// Sets calculatedRewardInfo as soon as the object is made, so its 15 slots are available
		// to callers.
		calculatedRewardInfo = new CalculatedRewardInfo ();
		calculatedRewardInfo.rewardInfo [0] = actId;
	}
}

public class CalculatedRewardInfo
{
	/// <summary>
	/// A capacity of 15 makes the constructor add 15 zeros, so Count is 15 and indexes 0–14 can be
	/// assigned directly.
	/// </summary>
	public ArrayList rewardInfo = new ArrayList (15);

	public CalculatedRewardInfo()
	{
		for (int i = 0; i < rewardInfo.Capacity; i++)
		{
			rewardInfo.Add (0);
		}
	}
}

//领取比赛奖励客服和地址
public class TelAndAddress
{
	public string nickname;//领取道具玩家昵称
	public string phone;//客服电话
	public string address;//领取道具地址
	public string qq;
}

public class MultiRewardInfo
{
	public MultiReward[] rewards;

	public MultiRewardInfo()
	{
		// All 8 slots are created here, so rewards[0] to rewards[7] are non-null, but each slot's
		// rwdList stays null until JSON for it arrives.
		rewards = new MultiReward[8];

		for (int i = 0; i < 8; i++)
		{
			rewards[i] = new MultiReward ();
		}
	}

	public void SetRewardInfo(Newtonsoft.Json.Linq.JObject json)
	{
		int i = 0;

		if (json == null)
		{
			return;
		}
		// Looks up string keys "0" to "7", so a missing key leaves that slot untouched and keys
		// above "7" are ignored; each value is printed and parsed again, and a value that is not a
		// JSON object makes Parse throw.
		for (i = 0; i < 8; i++)
		{
			if (json [i.ToString ()] != null)
			{
				Newtonsoft.Json.Linq.JObject itemjson = Newtonsoft.Json.Linq.JObject.Parse (json [i.ToString ()].ToString ());
				rewards[i].SetReward (itemjson);
			}
		}
	}
}

public class MultiReward
{
	public List<MultiRewardData> rwdList;

	public MultiReward()
	{

	}

	public void SetReward(Newtonsoft.Json.Linq.JObject json)
	{
		// Null JSON leaves rwdList as it was, which may still be null.
		if (json == null)
		{
			return ;
		}
		SetData (json);
	}

	private void SetData(Newtonsoft.Json.Linq.JObject json)
	{
		// Each call replaces rwdList with a new list that has one entry per JSON property, in
		// property order.
		rwdList = new List<MultiRewardData> ();
		foreach( Newtonsoft.Json.Linq.JProperty item in json.Properties() ){
			MultiRewardData rd = new MultiRewardData ();
			// The property name picks the type, sign code, localized name and icon, and the value
			// is parsed as an int; for example {"0":500,"2":3} yields Gold with sign "g" and count
			// 500, then a missile entry with sign "p6" and count 3. A non-numeric value makes
			// int.Parse throw FormatException.
			switch (item.Name) {
			case "0":
				rd.type = MultiRewardType.Gold;
				rd.sign = "g";
				rd.name = XLocalization.Translator.Localize("UI_UIINFO_33");
                rd.icon = "Icon_UI_Gold";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "1":
				rd.type = MultiRewardType.Diamond;
				rd.sign = "d";
                rd.name = XLocalization.Translator.Localize("UI_UIINFO_34");
                rd.icon = "Icon_UI_Gem";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "2":
				rd.type = MultiRewardType.Prop_Missile;
				rd.sign = "p6";
                rd.name = XLocalization.Translator.Localize("UI_UIINFO_35");
                rd.icon = "Icon_Prop_Missile";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "3":
				rd.type = MultiRewardType.Prop_StartSprint;
				rd.sign = "p1";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_44");
                rd.icon = "Icon_Prop_StartSprint";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "4":
				rd.type = MultiRewardType.Prop_Reserve_Double;
				rd.sign = "p2";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_45");
                rd.icon = "Icon_Prop_Reserve_Doubled";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "5":
				rd.type = MultiRewardType.Prop_Shield;
				rd.sign = "p3";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_46");
                rd.icon = "Icon_Prop_Shield";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "6":
				rd.type = MultiRewardType.Prop_RevivalSprint;
				rd.sign = "p4";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_47");
                rd.icon = "Icon_Prop_RevivalSprint";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "7":
				rd.type = MultiRewardType.Prop_Performance;
				rd.sign = "p5";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_48");
                rd.icon = "Icon_Prop_Performance";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "8":
				rd.type = MultiRewardType.Weapon_Cactus;
				rd.sign = "w3";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_50");
                rd.icon = "Icon_Weapon_Cactus_Small";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "9":
				rd.type = MultiRewardType.Weapon_Chain;
				rd.sign = "w2";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_51");
                rd.icon = "Icon_Weapon_Chain_Small";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "10":
				rd.type = MultiRewardType.Weapon_Bat;
				rd.sign = "w1";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_52");
                rd.icon = "Icon_Weapon_Bat_Small";
                rd.count = int.Parse(item.Value.ToString());
				break;
			case "11":
				rd.type = MultiRewardType.Prop_AddNitrogen;
				rd.sign = "p7";
                rd.name = XLocalization.Translator.Localize("COMMONUTIL_49");
                rd.icon = "Icon_Prop_Nitrogen";
                rd.count = int.Parse(item.Value.ToString());
				break;
			}
			// The entry is added even when the name matched no case, so an unknown key yields an
			// entry with default type, null strings and count 0.
			rwdList.Add (rd);
		}
	}
}

public class MultiRewardData
{
	public MultiRewardType type;
	public string sign;
	public string name;
	public string icon;
	public int count;
}

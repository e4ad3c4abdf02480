/*
 * Drives one race frame by frame from Update. It watches the menu for START_LOAD to start a race,
 * freezes everything on PAUSE, ticks the 3-second countdown, then steps a RaceTrack and copies its
 * state into the selected LevelData's Current* fields. EndRace stores the result, grants the
 * season-level or multiplayer rewards and remembers the race menu, so the end board closes once
 * that menu is left. The buttons act on the same track and do nothing once it is null or the race
 * is over; Leave drops the track before the menus are rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the race of the selected level: it starts when the loading menu shows, applies the
/// selected props, counts 3 to 0, keeps the Current* fields the race screen shows while the
/// engine drives the racers, and at the end sets the result, grants its rewards and shows the end
/// board. The race buttons act on the player's motor through it. While the pause menu shows, the
/// race stands still.
/// </summary>
public class PlayExeMessage : MonoBehaviour
{
	public static PlayExeMessage instance;

	public GameObject endBoard;
	public UI.MultiplayRewardItem[] multiRewardItems;
	public SeasonShowController seasonController;
	/// <summary>
	/// Seconds of nitro added by each UseAddNitro.
	/// </summary>
	public float nitroTime = 3f;
	/// <summary>
	/// Seconds a shield lasts, whether from the button or from the shield prop at the start.
	/// </summary>
	public float shieldTime = 20f;
	/// <summary>
	/// Distance within which an opponent can be hit, also the range that raises the warning.
	/// </summary>
	public float weaponReach = 40f;
	/// <summary>
	/// Seconds between automatic weapon uses while auto attack is on.
	/// </summary>
	public float autoAttackTime = 1f;

	/// <summary>
	/// Null before the first race and after Leave; every frame step and every button checks it.
	/// </summary>
	private RaceTrack track;
	private LevelData level;
	/// <summary>
	/// Time left in the current countdown second.
	/// </summary>
	private float countDownLeft;
	private float knockoutLeft;
	private bool isOver;
	/// <summary>
	/// Gold granted by the last season race, kept so ReceiveDoubleGold can grant it once more.
	/// </summary>
	private int raceGold;
	private bool hasDoubleGold;
	private int cameraIndex;
	/// <summary>
	/// The menu showing when the race ended; the end board closes once the current menu is another.
	/// </summary>
	private MenuType raceMenu;
	/// <summary>
	/// Last frame's loading state, so a race starts only on the frame START_LOAD appears, not on
	/// every frame it stays.
	/// </summary>
	private bool wasLoading;
	private float autoAttackLeft;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		bool isLoading = MenuRootController.instance.currentType() == MenuType.START_LOAD;
		if (isLoading && !wasLoading && GameData.selectedLevel != null)
		{
			StartRace();
		}
		wasLoading = isLoading;
		// The pause check returns before the shield cooldown, the countdown and the track step, so
		// none of them advances.
		if (MenuRootController.instance.currentType() == MenuType.PAUSE)
		{
			if (!GameData.isShowDialog && Input.GetKeyUp(KeyCode.Escape))
			{
				Resume();
			}
			return;
		}
		if (GameData.useShieldCDTime > 0f)
		{
			GameData.useShieldCDTime = Mathf.Max(0f, GameData.useShieldCDTime - Time.deltaTime);
		}
		// 结算界面离开时关闭结束面板
		if (isOver && endBoard.activeSelf && MenuRootController.instance.currentType() != raceMenu)
		{
			endBoard.SetActive(false);
		}
		if (track == null || isOver)
		{
			return;
		}
		// Each full second of countDownLeft takes one from CountDownTime, so 3 reaches 0 after
		// about three seconds and Drive starts on the following frame.
		if (level.CountDownTime > 0)
		{
			countDownLeft -= Time.deltaTime;
			if (countDownLeft <= 0f)
			{
				level.CountDownTime--;
				countDownLeft = 1f;
			}
			return;
		}
		Drive(Time.deltaTime);
	}

	/// <summary>
	/// 开始比赛
	/// </summary>
	private void StartRace()
	{
		level = GameData.selectedLevel;
		GameData.isStartToPlay = true;
		// 新手引导在下一场比赛开始时结束
		if (GameData.isShowMenuGuide)
		{
			GameData.isShowMenuGuide = false;
			GuideExeMessage.instance.CloseGuide();
			Interface.NeedUpdateGuideChange(false, null);
		}
		// The motor and the props are read at the start of each race; a chosen weapon is kept, and
		// weapon 0 is used when none is chosen.
		GameData.selectedMotor = MotorShowController.instance.SelectedMotor();
		if (GameData.selectedWeapon == null)
		{
			GameData.selectedWeapon = WeaponSelectController.instance.weapons[0];
		}
		PropSelectedInfo props = PropSelectedInfo.instance;
		props.InitSeletedProps();
		GameData.selectedProp = props;

		List<float> opponents = new List<float>();
		bool isMultiplayer = level.levelType == LevelType.MultiplayerClassic || level.levelType == LevelType.MultiplayerKnockout;
		// Fence levels race alone; multiplayer uses one racer per MuityplayerInfos entry; other
		// levels take playerCount[0], at least 1. Opponent i takes aiInfos[i-1].aiLevel, or i % 5
		// when none is given, and a speed of 45 plus 4 per level, so level 3 runs at 57.
		int players = level.levelType == LevelType.Fence || level.levelType == LevelType.CompetitionFence ? 1
			: isMultiplayer ? GameData.MuityplayerInfos.Length : Mathf.Max(1, level.playerCount[0]);
		for (int i = 1; i < players; i++)
		{
			int aiLevel = level.aiInfos != null && i - 1 < level.aiInfos.Length ? level.aiInfos[i - 1].aiLevel : i % 5;
			opponents.Add(45f + aiLevel * 4f);
		}
		// The performance prop raises speed by its percent: a motor speed of 50 with a value of 10
		// gives 55.
		float speed = MotorSpeed(GameData.selectedMotor) * (props.isPerformance ? 1f + props.performanceValue / 100f : 1f);
		track = new RaceTrack(level.lapCount, speed, opponents, Random.Range(0, int.MaxValue));
		track.nitroTimeLeft = props.isStartSprint ? props.startSprintTime : 0f;

		// The countdown starts at 3 with a full second to go, and the rank starts at last place.
		level.CountDownTime = 3;
		countDownLeft = 1f;
		level.CurrentLap = 1;
		level.CurrentTime = 0f;
		level.CurrentPlayerCount = players;
		level.CurrentRank = players;
		level.CurrentNitrogenCount = props.isNitrogen ? props.nitrogenValue : 0f;
		level.CurrentCountDownTime = level.knockoutTime;
		level.isPrewarm = false;
		level.isResetGame = false;
		level.isWrongWay = false;
		level.GetCoinCount = level.RollerCount = level.SpiralCount = level.KnockedCount = level.DamageCount = 0;
		level.OverRank = level.playerRank = 0;
		level.OverTime = 0f;
		level.isFail = false;
		knockoutLeft = level.knockoutTime;
		isOver = false;
		hasDoubleGold = false;
		raceGold = 0;
		// A selected shield prop starts the race shielded for shieldTime seconds.
		GameData.useShieldCDTime = props.isShield ? shieldTime : 0f;
		endBoard.SetActive(false);
	}

	/// <summary>
	/// The motor's speed: 20 plus its engine's value at the part's grade, on a scale of 190 to 60.
	/// </summary>
	private static float MotorSpeed(MotorData motor)
	{
		foreach (MotorUnit unit in motor.motorUnits)
		{
			if (unit.type == MotorUnitType.Engine)
			{
				// The grade is clamped to the last defined grade. E.g. a unitValue of 95 gives 20
				// + 95 / 190 * 60 = 50; a motor with no engine part also gets 50.
				return 20f + unit.unitGradeInfos[Mathf.Min(unit.unitGrade, unit.unitGradeInfos.Length - 1)].unitValue / 190f * 60f;
			}
		}
		return 50f;
	}

	private void Drive(float dt)
	{
		track.Step(dt);
		level.CurrentTime = track.time;
		level.CurrentLap = track.LapOf(track.player);
		level.CurrentRank = track.RankOf(track.player);
		level.CurrentPlayerCount = track.Order().Count;
		// The shown speed is the track speed times 3.6, so 25 shows as 90.
		level.CurrentSpeed = (int)(track.PlayerSpeedNow * 3.6f);
		// Nitro drains 30 per second while active and refills 2 per second otherwise, kept within
		// 0 to 100, or 0 to 200 with the reserve prop.
		level.CurrentNitrogenCount = Mathf.Min(PropSelectedInfo.instance.isReserve ? 200f : 100f,
			Mathf.Max(0f, level.CurrentNitrogenCount + (track.nitroTimeLeft > 0f ? -30f : 2f) * dt));
		level.GetCoinCount = track.coins;
		level.RollerCount = track.rollers;
		level.SpiralCount = track.spirals;
		// While the shield lasts, damage added by this step is undone, so DamageCount does not
		// rise.
		if (track.damages > level.DamageCount && GameData.useShieldCDTime > 0f)
		{
			track.damages = level.DamageCount;
		}
		level.DamageCount = track.damages;
		GameData.isWarning = track.OpponentNear(weaponReach) != null;
		autoAttackLeft -= dt;
		if (GameData.isAutoAttack && GameData.isWarning && autoAttackLeft <= 0f)
		{
			autoAttackLeft = autoAttackTime;
			UseWeapon();
		}
		// 引导比赛: 前面有对手时, 导弹可以用一次
		if (GameData.isInGuideScene && !GameData.useMissileEnable && level.CurrentRank > 1)
		{
			GameData.useMissileEnable = true;
			GuideExeMessage.instance.ShowGuide(GuideType.USE_MISSILE);
		}

		if (level.levelType == LevelType.Knockout || level.levelType == LevelType.MultiplayerKnockout)
		{
			// Every knockoutTime seconds the last racer leaves. When it is the player, they rank
			// one behind those left, so 3 left gives rank 4; when one racer is left after an
			// elimination, the race ends with rank 1.
			knockoutLeft -= dt;
			level.CurrentCountDownTime = Mathf.Max(0f, knockoutLeft);
			if (knockoutLeft <= 0f)
			{
				knockoutLeft = level.knockoutTime;
				RaceTrack.Racer out_ = track.EliminateLast();
				SoundManager.instance.PlayCountDownEliminationOver();
				if (out_ == track.player)
				{
					EndRace(track.Order().Count + 1);
					return;
				}
				if (track.Order().Count == 1)
				{
					EndRace(1);
					return;
				}
			}
		}
		// Reached only when no knockout ended the race this frame; a finished player keeps the
		// rank the track gives.
		if (track.player.finished)
		{
			EndRace(track.RankOf(track.player));
		}
	}

	/// <summary>
	/// 比赛结束: the result, the rewards of a level of the seasons, and the end board.
	/// </summary>
	private void EndRace(int rank)
	{
		isOver = true;
		GameData.isStartToPlay = false;
		track.isBraking = false;
		level.OverRank = level.playerRank = rank;
		level.OverTime = track.player.finished ? track.player.finishTime : track.time;
		// Ranks past third fail; a failed season race earns only its coins.
		level.isFail = rank > 3;
		switch (level.levelType)
		{
			case LevelType.Classic:
			case LevelType.Knockout:
			case LevelType.Fence:
				GrantLevelReward();
				break;
			case LevelType.MultiplayerClassic:
			case LevelType.MultiplayerKnockout:
				SetMultiplayerResult(rank);
				break;
		}
		// Taken before ClearMenu, so Update can tell when the player leaves that menu.
		raceMenu = MenuRootController.instance.currentType();
		MenuRootController.instance.ClearMenu();
		endBoard.SetActive(true);
	}

	private void GrantLevelReward()
	{
		// E.g. rewardGold 300, rank 2 and 20 coins: 20 + 300 * 2 / 3 = 220; a coin prop of 50 then
		// gives 330.
		raceGold = level.GetCoinCount + (level.isFail ? 0 : level.rewardGold * (4 - level.OverRank) / 3);
		if (GameData.selectedProp.isCoin)
		{
			raceGold = (int)(raceGold * (1 + GameData.selectedProp.coinValue / 100.0f));
		}
		// Reread from prefs, so the reward is added to the saved total rather than to GameData's
		// copy.
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		Interface.GoldChange(GameData.goldCount + raceGold, false);
		TalkingDataAnalytics.CurrencyReward(raceGold, true, "S:" + level.seasonIndex + ",L:" + level.levelIndex);
		// The coin, roller, spiral and knock counters are collected for failed races too; only a
		// passed race counts toward pass-level missions.
		MissionDataCollector.CollectCoinGet(level.GetCoinCount);
		MissionDataCollector.CollectRoller(level.RollerCount);
		MissionDataCollector.CollectSpiral(level.SpiralCount);
		MissionDataCollector.CollectKnocked(level.KnockedCount);
		if (level.isFail)
		{
			TalkingDataAnalytics.FailLevel(level, false);
			return;
		}
		TalkingDataAnalytics.CompletedLevel(level);
		MissionDataCollector.CollectPassLevel(1);
		MissionDataCollector.CollectDailyPassLevel(1);
		LevelSaveData saveData = GameData.seasonDatas[level.seasonIndex].levelDatas[level.levelIndex];
		int stars = 4 - level.OverRank;
		// Only a better result adds stars, and only the difference: 1 star saved and a first place
		// add 2.
		if (stars > saveData.starCount)
		{
			UI.EventController.instance.CollectDataByType(UI.EventContentType.AddUpStar, stars - saveData.starCount);
			GameData.allStarCount += stars - saveData.starCount;
			UserAllInfo.allInfo.seasonDatas[level.seasonIndex].levelDatas[level.levelIndex].starCount = saveData.starCount = stars;
			CommonUtil.SetDataInt("Season" + level.seasonIndex + "Level" + level.levelIndex + "Star", stars);
		}
		LevelData next = seasonController.GetNextLevel(level);
		// Only the next level of the same season is opened here; a next level in another season
		// stays as it is.
		if (next != null && next.seasonIndex == level.seasonIndex)
		{
			UnLockLevel(next);
		}
		// Runs after the counters are collected, so the missions show this race's progress.
		AllMissionsController.instance.UpdateAllMissions();
	}

	/// <summary>
	/// 多人比赛结果: each racer's rank and time (racer i is MuityplayerInfos[i], the player first),
	/// and the rewards of the player's rank, granted and shown.
	/// </summary>
	private void SetMultiplayerResult(int rank)
	{
		List<RaceTrack.Racer> order = track.Order();
		for (int i = 0; i < GameData.MuityplayerInfos.Length && i < track.racers.Count; i++)
		{
			RaceTrack.Racer racer = track.racers[i];
			// Racers still in the race take their place in Order; eliminated racers rank after all
			// of them, offset by their index, so racer 2 out with 3 left gets 6.
			GameData.MuityplayerInfos[i].Rank = racer == track.player ? rank : racer.eliminated ? order.Count + 1 + i : order.IndexOf(racer) + 1;
			GameData.MuityplayerInfos[i].Time = racer.finished ? racer.finishTime : track.time;
		}
		List<MultiRewardData> rewards = UI.MuiltyplayerController.instance.GetRewardList(level.levelType, rank) ?? new List<MultiRewardData>();
		for (int i = 0; i < multiRewardItems.Length; i++)
		{
			multiRewardItems[i].gameObject.SetActive(i < rewards.Count);
			if (i < rewards.Count)
			{
				multiRewardItems[i].Name.text = rewards[i].name;
				multiRewardItems[i].Icon.spriteName = rewards[i].icon;
				multiRewardItems[i].Count.text = "x" + rewards[i].count;
				// A Prop_AddNitrogen reward is granted as type 13; other rewards pass their own
				// enum value.
				CommonUtil.setLocalRewardByType(rewards[i].type == MultiRewardType.Prop_AddNitrogen ? 13 : (int)rewards[i].type, rewards[i].count);
			}
		}
		// Saves the current gold, which the granted rewards may have changed, with both balances.
		Interface.GoldChange(GameData.goldCount, false);
	}

	/// <summary>
	/// Opens a level of the seasons and saves it.
	/// </summary>
	public static void UnLockLevel(LevelData level)
	{
		UserAllInfo.allInfo.seasonDatas[level.seasonIndex].levelDatas[level.levelIndex].isLock = false;
		GameData.seasonDatas[level.seasonIndex].levelDatas[level.levelIndex].isLock = false;
		CommonUtil.SetDataBool("Season" + level.seasonIndex + "Level" + level.levelIndex + "Lock", false);
	}

	#region 比赛操作
	public void UseAddNitro()
	{
		if (track == null || isOver)
		{
			return;
		}
		track.nitroTimeLeft += nitroTime;
		// Each use adds 100 nitro, capped at 100, or 200 with the reserve prop.
		level.CurrentNitrogenCount = Mathf.Min(PropSelectedInfo.instance.isReserve ? 200f : 100f, level.CurrentNitrogenCount + 100f);
	}

	public void UseShield()
	{
		// Restarts the shield timer, which Update counts down and Drive reads to undo damage.
		GameData.useShieldCDTime = shieldTime;
	}

	/// <summary>
	/// The missile hits the racer ahead, who falls back.
	/// </summary>
	public void UseMissile()
	{
		if (track == null || isOver)
		{
			return;
		}
		List<RaceTrack.Racer> order = track.Order();
		int index = order.IndexOf(track.player);
		if (index > 0)
		{
			// The racer just ahead loses 80 distance, not below 0; the leader's missile hits
			// nothing and counts no knock.
			order[index - 1].distance = Mathf.Max(0f, order[index - 1].distance - 80f);
			level.KnockedCount++;
		}
	}

	/// <summary>
	/// The selected weapon hits an opponent within reach; a weapon that is not forever is used up
	/// one at a time.
	/// </summary>
	public void UseWeapon()
	{
		if (track == null || isOver || GameData.selectedWeapon == null)
		{
			return;
		}
		int index = GameData.selectedWeapon.weaponIndex;
		WeaponSaveData weapon = GameData.weaponDatas[index];
		if (!weapon.isForever)
		{
			// A weapon with none left does nothing; each use takes one and saves the new count to
			// prefs and UserAllInfo.
			if (weapon.weaponCount <= 0)
			{
				return;
			}
			UserAllInfo.allInfo.weaponDatas[index].weaponCount = --weapon.weaponCount;
			CommonUtil.SetDataInt("Weapon" + index + "Count", weapon.weaponCount);
		}
		RaceTrack.Racer target = track.OpponentNear(weaponReach);
		if (target != null)
		{
			// The count is used up even when no opponent is within reach.
			target.distance = Mathf.Max(0f, target.distance - 40f);
			level.KnockedCount++;
		}
	}

	public void StartBrakeMotor()
	{
		if (track != null)
		{
			track.isBraking = true;
		}
	}

	public void EndBrakeMotor()
	{
		if (track != null)
		{
			track.isBraking = false;
		}
	}

	public void ChangeCamera()
	{
		// Cycles through views 0, 1 and 2.
		cameraIndex = (cameraIndex + 1) % 3;
	}

	/// <summary>
	/// Back from the pause menu to the race menu, which goes on where it stopped.
	/// </summary>
	public void Resume()
	{
		MenuRootController.instance.BackMenu(false);
	}
	#endregion

	/// <summary>
	/// On to the next level's info, when it is open, else to the levels; back goes toward the main
	/// menu as before a race.
	/// </summary>
	public void NextLevel()
	{
		LevelData next = seasonController.GetNextLevel(GameData.selectedLevel);
		Leave();
		// The main menu and the level list are shown first, so back leads through them; the level
		// info opens only for an unlocked next level.
		MenuRootController.instance.ShowMenu(MenuType.MAIN);
		MenuRootController.instance.ShowMenu(MenuType.LEVEL);
		if (next != null && !next.isLock)
		{
			GameData.selectedLevel = next;
			MenuRootController.instance.ShowMenu(MenuType.LEVEL_INFO);
		}
	}

	/// <summary>
	/// Leaves the race for the main menu.
	/// </summary>
	public void BackLevel()
	{
		Leave();
		MenuRootController.instance.ShowMenu(MenuType.MAIN);
	}

	private void Leave()
	{
		// Marks the race over and drops the track, so Update and the buttons stop acting on it.
		isOver = true;
		track = null;
		GameData.isStartToPlay = false;
		if (GameData.isInGuideScene)
		{
			GuideExeMessage.instance.CloseGuide();
		}
		GameData.isInGuideScene = GameData.useMissileEnable = false;
		SoundManager.instance.ResumeMenuBackGroundMusic();
		endBoard.SetActive(false);
		MenuRootController.instance.ClearMenu();
	}

	/// <summary>
	/// A share or a video doubles the gold of the race just ended, once.
	/// </summary>
	public void ReceiveDoubleGold()
	{
		if (MenuRootController.instance.currentType() == MenuType.END_COMP)
		{
			// In a competition end screen the double gold is handed to that screen's EndCompInfo.
			FindObjectOfType<EndCompInfo>().ReceiveDoubleGold();
			return;
		}
		// Once per race: StartRace clears hasDoubleGold and raceGold, and only GrantLevelReward
		// sets raceGold, so a multiplayer race has nothing to double.
		if (hasDoubleGold || raceGold <= 0)
		{
			return;
		}
		hasDoubleGold = true;
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		TalkingDataAnalytics.CurrencyReward(raceGold, true, XLocalization.Translator.Localize("ENDCOMPINFO"));
		Interface.GoldChange(GameData.goldCount + raceGold, false);
	}
}

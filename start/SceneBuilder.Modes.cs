/*
 * Builds the competition, multiplayer, bundle, lottery, mission, main-menu and dialog screens.
 * Each step attaches controllers to objects already held in the menus and dialogs tables and fills
 * their fields with child widgets, costs and data tables. BuildMain reads missionsController,
 * which BuildLotteryAndMissions sets, so missions must be built first; MissionRow likewise reads
 * dailyMissions and propSelected. BuildPrefabs gathers new objects in prefabObjects and registers
 * them with EngineLoop only after each one is complete.
 */
using System;
using UnityEngine;
using UI;
using XLocalization;

public static partial class SceneBuilder
{
	#region competition
	private static void BuildCompetition()
	{
		GameObject summary = menus[MenuType.COMPETITIONSUMMARY];
		TopBoard(summary);
		CompetitionSummaryController controller = Comp<CompetitionSummaryController>(summary);
		controller.compLevel = Comp<LevelData>(controller.gameObject, "CompetitionLevel");
		controller.slots = new ShowCompetitionDetailButton[8];
		// Array index and child suffix always match: slots 0 to 7 are Competition0 to
		// Competition7, and the claim buttons below are CompetitionReward0 to CompetitionReward3.
		for (int i = 0; i < 8; i++)
		{
			controller.slots[i] = ClickComp<ShowCompetitionDetailButton>(summary, "Competition" + i, "Details");
		}
		controller.rewardButtons = new GetCompetitionRewardButton[4];
		for (int i = 0; i < 4; i++)
		{
			GetCompetitionRewardButton claim = Comp<GetCompetitionRewardButton>(summary, "CompetitionReward" + i);
			claim.gameObject.AddComponent<UIButton>();
			// Each claim button holds two label objects: giftIcon carries fixed Claim text and
			// haveGet a localization key.
			claim.giftIcon = Label(claim.gameObject, "Label", "Claim").gameObject;
			claim.haveGet = Label(claim.gameObject, "haveGet", new StringHelper { Key = "UI_EVENTCONTENTITEMSHOW" }).gameObject;
			controller.rewardButtons[i] = claim;
		}
		ClickComp<GetRewardButton>(summary, "GetRewardButton", "Refresh rewards");
		ClickComp<ExchangeCompetitionRewardButton>(summary, "PrizeContactButton", "Prize contact");
		// The entry that popup ads open competitions through, awake before the summary is shown.
		Comp<ShowCompetitionDetailButton>(game, "CompetitionAdEntry");

		GameObject details = menus[MenuType.COMPETITIONDETAILS];
		TopBoard(details);
		// The list button wakes before the left part, which asks it whether the leaderboard was open.
		ShowCompetitionListButton list = ClickComp<ShowCompetitionListButton>(details, "ShowCompetitionListButton", "Leaderboard");
		list.rankPanel = Obj(details, "CompetitionRank", false);
		// Unity requires the tag CompetitionListContent to be defined in the project's tag list,
		// or this assignment throws.
		UIWidget content = list.rankPanel.AddComponent<UIWidget>();
		content.tag = "CompetitionListContent";
		content.width = 600;
		CompetitionListController rankList = Comp<CompetitionListController>(list.rankPanel);
		rankList.grid = Comp<UIBetterGrid>(rankList.gameObject, "grid").gameObject;
		Comp<CompetitionDitailsController>(details);
		MotorIndexPoints points = Comp<MotorIndexPoints>(game);
		// One point sprite per motor, so points.Length always equals GameData.MotorCount. The
		// component sits on game while its sprites are built under the details menu, each starting
		// with the Point_Normal sprite name.
		points.points = new UISprite[GameData.MotorCount];
		GameObject pointRow = Obj(details, "MotorIndexPoints");
		for (int i = 0; i < points.points.Length; i++) points.points[i] = Sprite(pointRow, "Point" + i, "Point_Normal");
		CompetitionDetailLeftPartController left = Comp<CompetitionDetailLeftPartController>(details);
		left.top = Comp<UIWidget>(left.gameObject, "top").gameObject;
		left.center = Comp<UIWidget>(left.gameObject, "center").gameObject;
		left.bottom = Comp<UIWidget>(left.gameObject, "bottom").gameObject;
		MotorViewButton view = ClickComp<MotorViewButton>(details, "CompetitionMotorView", "Motor");
		view.rootController = menuRoot.GetComponent<MenuRootController>();
		// GetComponentsInChildren(true) also searches inactive children; index 0 throws if game
		// holds no MotorShowController.
		view.showController = game.GetComponentsInChildren<MotorShowController>(true)[0];
		Comp<TopMotorInfoController>(details, "CompetitionMotorInfo");
		ClickComp<StartGameButton>(details, "CompetitionStartButton", "Race");

		GameObject end = menus[MenuType.END_COMP];
		EndCompInfo info = Comp<EndCompInfo>(end);
		info.lights = new[] { Obj(info.gameObject, "Light0"), Obj(info.gameObject, "Light1") };
		info.backButton = ClickComp<BackMainButton>(end, "EndCompBackButton", "Main menu").gameObject;
		info.restartButton = ClickComp<StartGameButton>(end, "EndCompRestartButton", "Race again").gameObject;
		ButtonShare share = Comp<ButtonShare>(end, "EndCompShare");
		// The double-reward object and the share component are the same GameObject; the share
		// button is bound to that component with the method name ShowVideos.
		info.goReceiveDouble = share.gameObject;
		share.goVideosBtn = Button(share.gameObject, "EndCompShareButton", share, "ShowVideos", "Share for double gold");

		GameObject input = dialogs[DialogType.ExchangeInput];
		ClickComp<ExchangeInputOKButton>(input, "ExchangeOKButton", "Redeem");
		Close(input, "Cancel");
		GameObject reward = dialogs[DialogType.ExchangeReward];
		Comp<ExchangeRewardDialog>(reward).grid = Comp<UIBetterGrid>(reward, "RewardGrid").gameObject;
		Close(reward);
		GameObject contact = dialogs[DialogType.ExchangeCompetitionReward];
		ClickComp<ExchangeRewardInputOKButton>(contact, "ContactOKButton", "Send");
		Close(contact, "Cancel");
	}
	#endregion

	#region multiplayer and leaderboards
	private static void BuildMultiplayer()
	{
		GameObject lobby = menus[MenuType.MUILTY_PLAYER];
		TopBoard(lobby);
		MuiltyplayerBoard board = Comp<MuiltyplayerBoard>(lobby);
		board.levelData = Comp<LevelData>(board.gameObject, "MultiplayerLevel");
		// The lobby level runs two laps with a knockoutTime of 12; the two mode buttons set only
		// their LevelType.
		board.levelData.lapCount = 2;
		board.levelData.knockoutTime = 12f;
		ClickComp<MultiplayerModeButton>(lobby, "ClassicModeButton", "Classic").type = LevelType.MultiplayerClassic;
		ClickComp<MultiplayerModeButton>(lobby, "KnockoutModeButton", "Knockout").type = LevelType.MultiplayerKnockout;
		ClickComp<MuityplayChangeMotor>(lobby, "ChangeMotorButton", "Change motor");

		GameObject match = menus[MenuType.MATCH_PALYER];
		MatchMuityplayerController controller = Comp<MatchMuityplayerController>(match);
		controller.loadingUserInfo = new LoadingUserInfo[8];
		for (int i = 0; i < 8; i++)
		{
			// Eight slots, Slot0 to Slot7. Picture, Nickname and Level are built with the slot's
			// Ready object as their parent argument, not the slot itself.
			LoadingUserInfo slot = controller.loadingUserInfo[i] = Comp<LoadingUserInfo>(match, "Slot" + i);
			slot.Ready = Obj(slot.gameObject, "Ready");
			slot.Picture = Sprite(slot.Ready, "Picture", string.Empty);
			slot.Nickname = Label(slot.Ready, "Nickname", string.Empty);
			slot.Level = Label(slot.Ready, "Level", string.Empty);
		}
		controller.btnChangeRoom = Comp<UIButton>(match, "ChangeRoomButton");
		// Turning the match screen off and on in one frame makes its components receive OnDisable
		// and then OnEnable again, without opening another menu.
		controller.btnChangeRoom.onClick.Add(new EventDelegate(() => { match.SetActive(false); match.SetActive(true); }));
		Label(controller.btnChangeRoom.gameObject, "Label", "Change room");

		GameObject rank = menus[MenuType.MUITYPLAY_RANK];
		// The rank reward rows are stored on the game's PlayExeMessage rather than on the rank
		// menu, so that component must already exist under game.
		PlayExeMessage play = game.GetComponentsInChildren<PlayExeMessage>(true)[0];
		// Rank items are numbered 1 to 8 to match Rank1 to Rank8, while the reward rows are
		// 0-based, RankReward0 to RankReward2.
		for (int i = 1; i <= 8; i++) Comp<MuityplayRankItem>(rank, "Rank" + i).Rank = i;
		play.multiRewardItems = new MultiplayRewardItem[3];
		for (int i = 0; i < 3; i++) play.multiRewardItems[i] = Comp<MultiplayRewardItem>(rank, "RankReward" + i);
		ClickComp<EnterMuityplayRecordButton>(rank, "RecordButton", "Record");
		ClickComp<BackMainButton>(rank, "RankBackMainButton", "Main menu");
		GameObject record = menus[MenuType.MUITYPLAY_RECORD];
		Label(record, "RecordTitle", "Your multiplayer record");
		for (int i = 1; i <= 8; i++) Comp<MuityplayRankItem>(record, "Record" + i).Rank = i;
		Go(record, "RecordLobbyButton", MenuType.MUILTY_PLAYER, "Lobby");

		GameObject rankDialog = dialogs[DialogType.Rank];
		RankDialog dialog = rankDialog.AddComponent<RankDialog>();
		dialog.showDiamond = Comp<RankDiamondShow>(rankDialog, "DiamondBoard");
		dialog.showDiamond.selfItem = Comp<RankDiamondItemShow>(dialog.showDiamond.gameObject, "MyDiamondRank");
		dialog.showComp = Comp<RankCompShow>(rankDialog, "CompetitionBoard");
		dialog.showComp.selfItem = Comp<RankCompItemShow>(dialog.showComp.gameObject, "MyCompetitionRank");
		Close(rankDialog, "Close");
	}
	#endregion

	#region bundles, ads and events
	/// <summary>
	/// Builds the bundle dialogs: one layout for DynamicSpreeShowTypeCtr, the purchase, success and
	/// free variants, and the BigSpree and ValueSpree panels.
	/// </summary>
	private static void BuildSpree()
	{
		GameObject spree = dialogs[DialogType.DynamicSpree];
		DynamicSpreeShowTypeCtr layouts = spree.AddComponent<DynamicSpreeShowTypeCtr>();
		GameObject layout = Obj(spree, "SpreeLayout");
		layouts.dialogs = new[] { layout };
		DynamicSpreeDialog dialog = layout.AddComponent<DynamicSpreeDialog>();
		// Four icon-and-count slots, Content0 to Content3; the success dialog gets its own four
		// below.
		dialog.containers = Containers(layout, 4);
		dialog.goMotorInfo = Obj(layout, "goMotorInfo");
		dialog.labMotorName = Label(dialog.goMotorInfo, "labMotorName", string.Empty);
		dialog.sprMotorGradeIcon = Sprite(dialog.goMotorInfo, "sprMotorGradeIcon", string.Empty);
		dialog.goSeasionInfo = Obj(layout, "goSeasionInfo");
		dialog.labSeasonTip = Label(dialog.goSeasionInfo, "labSeasonTip", string.Empty);
		Button(layout, "BuySpreeButton", dialog, "TryToBuySpree", "Buy");
		Button(spree, "CloseDynamicSpree", dialog, "CloseSelf", "Close");
		GameObject success = dialogs[DialogType.SpreeSuccess];
		SpreeSuccessDialog successDialog = success.AddComponent<SpreeSuccessDialog>();
		successDialog.containers = Containers(success, 4);
		successDialog.tips = Obj(success, "tips");
		successDialog.tipsLabel = Label(successDialog.tips, "tipsLabel", string.Empty);
		Button(success, "CloseSpreeSuccess", successDialog, "CloseSelf", "OK");
		GameObject free = dialogs[DialogType.DynamicFreeSpree];
		DynamicFreeSpreeDialog freeDialog = free.AddComponent<DynamicFreeSpreeDialog>();
		Button(free, "FreeSpreeButton", freeDialog, "TryToBuySpree", "Claim");
		Button(free, "CloseFreeSpree", freeDialog, "CloseSelf", "Close");
		foreach (DialogType type in new[] { DialogType.BigSpree, DialogType.ValueSpree })
		{
			// Child names come from the enum name: BigSpree gives BigSpreeShow and BigSpreeButton.
			// BigSpree always shows bundle 3 and ValueSpree bundle 6.
			DynamicSpreeShow show = Comp<DynamicSpreeShow>(dialogs[type], type + "Show");
			show.spreeId = type == DialogType.BigSpree ? 3 : 6;
			Button(show.gameObject, type + "Button", show, "ShowSpree", "Details");
			Close(dialogs[type], "Close");
		}

		GameObject ads = dialogs[DialogType.PopAds];
		PopupAdsDialog adsDialog = ads.AddComponent<PopupAdsDialog>();
		adsDialog.texAd = Comp<UITexture>(ads, "AdImage");
		// The lambda reads PopupAdsController.instance.currentAd at click time, so it acts on
		// whichever ad is showing then, not on one captured here.
		adsDialog.texAd.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(() => PopupAdsController.instance.currentAd.AdOperation()));
		Button(ads, "NextAdButton", adsDialog, "ShowNextAd", "Next");
		Close(ads, "Close");

		GameObject events = dialogs[DialogType.EventCenter];
		EventCenterDialog center = events.AddComponent<EventCenterDialog>();
		center.grdTitle = Comp<UIBetterGrid>(events, "TitleGrid");
		center.goTitleGrid = center.grdTitle.gameObject;
		center.grdItem = Comp<UIBetterGrid>(events, "ItemGrid");
		center.goItemGrid = center.grdItem.gameObject;
		Close(events, "Close");
	}

	/// <summary>
	/// Returns count plain containers, each holding the Icon sprite and Count label under Content
	/// i; a count of 0 gives an empty array.
	/// </summary>
	private static DynamicSpreeContainer[] Containers(GameObject parent, int count)
	{
		DynamicSpreeContainer[] containers = new DynamicSpreeContainer[count];
		for (int i = 0; i < count; i++)
		{
			GameObject item = Obj(parent, "Content" + i);
			containers[i] = new DynamicSpreeContainer { sprIcon = Sprite(item, "Icon", string.Empty), labCount = Label(item, "Count", string.Empty) };
		}
		return containers;
	}
	#endregion

	#region lottery, missions, daily reward
	private static void BuildLotteryAndMissions()
	{
		GameObject lottery = menus[MenuType.LOTTERY];
		TopBoard(lottery);
		LotteryBoardController tabs = Comp<LotteryBoardController>(lottery);
		tabs.rootController = menuRoot.GetComponent<MenuRootController>();
		tabs.toggles = new UIToggle[2];
		GameObject[] pages = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Index 0 is the diamond tab and page, index 1 the gold one; pages[1] and pages[0]
			// below follow the same order.
			UIToggle toggle = tabs.toggles[i] = Comp<UIToggle>(lottery, i == 0 ? "DiamondLotteryTab" : "GoldLotteryTab");
			// Every tab shares NGUI toggle group 3, so only one tab is checked at a time.
			toggle.group = 3;
			GameObject page = pages[i] = Obj(lottery, i == 0 ? "DiamondLotteryPage" : "GoldLotteryPage", false);
			// toggle and page are declared inside the loop, so each lambda captures its own pair;
			// a page is shown only while its tab is checked.
			toggle.onChange.Add(new EventDelegate(() => page.SetActive(toggle.value)));
		}
		tabs.toggles[0].value = true;
		Button(lottery, "ShowGoldLotteryButton", tabs, "ShowGold", "Gold lottery");
		Button(lottery, "ShowDiamondLotteryButton", tabs, "ShowDiamond", "Diamond lottery");
		LotteryController controller = game.GetComponentsInChildren<LotteryController>(true)[0];
		// A ten-draw costs nine single draws: 4500 against 500 gold, 180 against 20 diamonds.
		LotteryStartButton[] gold = { LotteryStart(pages[1], "GoldLotteryOne", controller, Cost(CostType.Gold, 500), 1, false),
			LotteryStart(pages[1], "GoldLotteryTen", controller, Cost(CostType.Gold, 4500), 10, false) };
		LotteryStartButton[] diamond = { LotteryStart(pages[0], "DiamondLotteryOne", controller, Cost(CostType.Diamond, 20), 1, true),
			LotteryStart(pages[0], "DiamondLotteryTen", controller, Cost(CostType.Diamond, 180), 10, true) };
		GameObject results = dialogs[DialogType.LotteryAward];
		LotteryAwardShowController show = results.AddComponent<LotteryAwardShowController>();
		// The result dialog is given the ten-draw button of each pair, index 1.
		show.goldLotteryStartButton = gold[1];
		show.diamondLotteryStartButton = diamond[1];
		show.CancelButton = Button(results, "LotteryCancelButton", show, "Cancel", "Done");
		show.AgainButton = Button(results, "LotteryAgainButton", show, "LotteryTenAgain", "Again");
		GameObject motor = dialogs[DialogType.LotteryGetMotorDialog];
		Button(motor, "LotteryMotorOK", motor.AddComponent<LotteryGetMotorDialog>(), "Close", "OK");

		GameObject mission = menus[MenuType.MISSION];
		TopBoard(mission);
		missionsController = Comp<AllMissionsController>(game);
		dailyMissions = Comp<DailyMissions>(game);
		missionsController.dailyMissions = dailyMissions;
		// kinds and rewards both hold seven entries. The daily loop below also indexes kinds by i,
		// so GameData.DailyMissionCount must be at most seven or it throws.
		MissionInfoType[] kinds = { MissionInfoType.GetCoin, MissionInfoType.PassLevel, MissionInfoType.Knocked, MissionInfoType.BuyProp,
			MissionInfoType.Roller, MissionInfoType.Spiral, MissionInfoType.UpdateMotor };
		MissionRewardType[] rewards = { MissionRewardType.Coin, MissionRewardType.Diamond, MissionRewardType.Shield, MissionRewardType.StartSprint,
			MissionRewardType.Performance, MissionRewardType.Reserve, MissionRewardType.RevivalSprint };
		missionsController.missions = new MissionData[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			MissionData data = Comp<MissionData>(missionsController.gameObject, "Mission" + i);
			data.missionIndex = i;
			data.missionName = "Mission " + (i + 1);
			data.type = MissionType.Add_Up;
			data.missinInfo = new MissionInfo[3];
			// Three tiers per mission, the target growing with the square of the tier: 50, 200,
			// 450 for coin missions and 3, 12, 27 for the rest. Reward types rotate by (i + t) %
			// 7, so mission 6, tier 1 gets rewards[0], Coin, worth 500 × 2 = 1000. Non-coin
			// rewards give t + 1.
			for (int t = 0; t < 3; t++)
				data.missinInfo[t] = new MissionInfo { type = kinds[i], totalCount = (kinds[i] == MissionInfoType.GetCoin ? 50 : 3) * (t + 1) * (t + 1),
					reward = new MissionReward { type = rewards[(i + t) % rewards.Length], rewardCount = rewards[(i + t) % rewards.Length] == MissionRewardType.Coin ? 500 * (t + 1) : t + 1 } };
			missionsController.missions[i] = data;
			MissionRow(mission, "MissionRow" + i, data, i);
		}
		dailyMissions.missions = new MissionData[GameData.DailyMissionCount];
		for (int i = 0; i < GameData.DailyMissionCount; i++)
		{
			MissionData data = Comp<MissionData>(dailyMissions.gameObject, "DailyMission" + i);
			data.missionIndex = i;
			data.missionName = "Daily mission " + (i + 1);
			data.type = MissionType.Daily;
			// Each daily mission has one tier: 30 coins or 2 of any other goal. It pays 300 coins
			// on even indexes and 5 diamonds on odd ones.
			data.missinInfo = new[] { new MissionInfo { type = kinds[i], totalCount = kinds[i] == MissionInfoType.GetCoin ? 30 : 2,
				reward = new MissionReward { type = i % 2 == 0 ? MissionRewardType.Coin : MissionRewardType.Diamond, rewardCount = i % 2 == 0 ? 300 : 5 } } };
			dailyMissions.missions[i] = data;
			MissionRow(mission, "DailyMissionRow" + i, data, i);
		}

		GameObject daily = dialogs[DialogType.Reward];
		daily.AddComponent<RewardDialog>();
		// The claim button calls the shared RewardDate instance directly rather than going through
		// the RewardDialog added above.
		Button(daily, "ReceiveRewardButton", () => RewardDate.sharedInstance().receivedTodayReward(), "Claim");
	}

	/// <summary>
	/// Builds one draw button with its cost, draw count and weighted prize table; isDiamond only
	/// changes the diamond and motor weights.
	/// </summary>
	private static LotteryStartButton LotteryStart(GameObject page, string name, LotteryController controller, CostInfo cost, int count, bool isDiamond)
	{
		LotteryStartButton start = Comp<LotteryStartButton>(page, name);
		start.lotteryController = controller;
		start.lotteryCostInfo = cost;
		start.lotteryCount = count;
		LotteryAwardType[] types = { LotteryAwardType.Coin, LotteryAwardType.Diamond, LotteryAwardType.Motor, LotteryAwardType.Missile, LotteryAwardType.Shield,
			LotteryAwardType.StartSprint, LotteryAwardType.Reserve_Doubled, LotteryAwardType.RevivalSprint, LotteryAwardType.Performance, LotteryAwardType.AddNitrogen,
			LotteryAwardType.Weapon_Bat, LotteryAwardType.Weapon_Chain, LotteryAwardType.Weapon_Cactus };
		// Weights line up with types by index, thirteen each. The diamond pool gives diamonds 10
		// and motors 4 instead of 2 and 1, so its entries sum to 109 against 98 for gold.
		int[] weights = { 30, isDiamond ? 10 : 2, isDiamond ? 4 : 1, 8, 8, 8, 8, 8, 8, 8, 4, 3, 2 };
		start.lotteryDatas = new LotteryData[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			LotteryData data = new LotteryData { type = types[i], probabilities = weights[i] };
			data.motorLotteryData = new MotorLotteryData[GameData.MotorCount];
			// Motor weights fall by one per motor index (15, 14, 13 and so on), staying positive
			// only while GameData.MotorCount is at most 15.
			for (int m = 0; m < GameData.MotorCount; m++) data.motorLotteryData[m] = new MotorLotteryData { probabilities = 15 - m };
			int unit = types[i] == LotteryAwardType.Coin ? 500 : types[i] == LotteryAwardType.Diamond ? 5 : 1;
			// Three amount tiers weighted 70, 25 and 5 pay one, two or five units: 500, 1000 or
			// 2500 coins; 5, 10 or 25 diamonds; 1, 2 or 5 of any other prize.
			data.lotteryLevelData = new[] { new LotteryLevelData { probabilities = 70, lotteryLevelCount = unit },
				new LotteryLevelData { probabilities = 25, lotteryLevelCount = unit * 2 }, new LotteryLevelData { probabilities = 5, lotteryLevelCount = unit * 5 } };
			start.lotteryDatas[i] = data;
		}
		// A count of 1 gets the single-draw text; any other count gets the ten-draw text.
		Button(start.gameObject, name + "Button", start, "StartLottery", count == 1 ? "Draw once" : "Draw ten times");
		return start;
	}

	/// <summary>
	/// Builds one mission row bound to data. It reads the shared dailyMissions and propSelected, so
	/// both must be set before it runs. The claim button starts disabled and is bound through an
	/// NGUI EventDelegate to the row's ReceiveReward by method name.
	/// </summary>
	private static void MissionRow(GameObject menu, string name, MissionData data, int index)
	{
		MissionShowController row = Comp<MissionShowController>(menu, name);
		row.missionData = data;
		row.missionIndex = index;
		row.dailyMissions = dailyMissions;
		row.propSelectedInfo = propSelected;
		row.receivedButtonGO = Obj(row.gameObject, name + "Receive");
		row.receivedButton = row.receivedButtonGO.AddComponent<UIButton>();
		row.receivedButton.isEnabled = false;
		row.receivedButton.onClick.Add(new EventDelegate(row, "ReceiveReward"));
		row.receivedLabel = Label(row.receivedButtonGO, "Label", new StringHelper { Key = "UI_EVENTCONTENTITEMSHOW" });
		row.progressSlider = Comp<UISlider>(row.gameObject, "progressSlider");
		row.progressLabel = Label(row.progressSlider.gameObject, "progressLabel", string.Empty);
	}
	#endregion

	#region main menu and settings
	/// <summary>
	/// missionsController must already be set, and the store menu must already contain a
	/// StoreBoardController, or the [0] lookup throws.
	/// </summary>
	private static void BuildMain()
	{
		GameObject main = menus[MenuType.MAIN];
		TopBoard(main);
		Comp<BackButton>(main, "MainBackKey");
		Go(main, "PlayButton", MenuType.LEVEL, "Play");
		ClickComp<GarageButton>(main, "MainGarageButton", "Garage");
		StoreBoardController store = menus[MenuType.STORE].GetComponentsInChildren<StoreBoardController>(true)[0];
		Button(main, "StoreButton", store, "ShowDiamond", "Store");
		ClickComp<CompetitionButton>(main, "CompetitionButton", "Competition");
		ClickComp<MuityplayerButton>(main, "MuityplayerButton", "Multiplayer");
		ClickComp<LotteryButton>(main, "LotteryButton", "Lottery");
		MissionButton missionButton = ClickComp<MissionButton>(main, "MissionButton", "Missions");
		missionButton.missionController = missionsController;
		missionButton.tipTag = Obj(missionButton.gameObject, "tipTag");
		missionButton.countLabel = Label(missionButton.tipTag, "countLabel", string.Empty);
		ClickComp<RankButton>(main, "RankButton", "Leaderboards");
		ClickComp<EventCenterButton>(main, "EventCenterButton", "Events");
		ClickComp<ExchangeButton>(main, "ExchangeButton", "Gift code");
		ClickComp<FirstSpreeButton>(main, "FirstSpreeButton", "First recharge");
		ClickComp<MonthSpreeButton>(main, "MonthSpreeButton", "Month card");
		ClickComp<BigSpreeButton>(main, "BigSpreeButton", "Big bundle");
		ClickComp<ValueSpreeButton>(main, "ValueSpreeButton", "Value bundle");
		Go(main, "UserCenterButton", MenuType.USER_CENTER, "Settings");
		GameObject updateTip = Obj(main, "UpdateTip");
		Label(updateTip, "UpdateTipText", "A new version is out.");
		// The don't-show-again button gets the tip object it belongs to as its tipTag.
		ClickComp<UpdateTipNoSeeButton>(updateTip, "UpdateTipNoSeeButton", "Don't show again").tipTag = updateTip;

		GameObject user = menus[MenuType.USER_CENTER];
		TopBoard(user);
		ClickComp<MusicToggleButton>(user, "MusicToggle", "Music");
		ClickComp<EffectToggleButton>(user, "EffectToggle", "Sound effects");
		ClickComp<ModeToggleButton>(user, "ModeToggle", "Button steering");
		ClickComp<AutoAttackToggleButton>(user, "AutoAttackToggle", "Auto attack");
		ClickComp<FeedBackButton>(user, "FeedBackButton", "Feedback");
		ClickComp<MoreButton>(user, "MoreButton", "More games");
		ClickComp<LogoutButton>(user, "LogoutButton", "Log out");
		// AccountLoginController.instance is read on each click, not while the scene is built.
		Button(user, "BindEmailButton", () => AccountLoginController.instance.ShowBindingDialog(), "Bind email");
	}
	#endregion

	#region dialogs and prefabs
	private static void BuildDialogs()
	{
		// Each pair is a DialogType name and its text. Enum.Parse throws if a name matches no
		// member.
		string[][] simple = {
			new[] { "BuyWait", "Waiting for the payment..." }, new[] { "BuyFail", "The purchase failed." }, new[] { "BuySuccess", "Purchase complete!" },
			new[] { "NoConnection", "No network connection." }, new[] { "RevicedMonth", "You already have a month card." },
			new[] { "DiamondPromoComingSoon", "A bundle for this motor is coming soon." }, new[] { "FunctionTip", "This mode is not open yet." },
			new[] { "FunctionLock", "The lottery is closed for now." }, new[] { "EditUserNickname", "Set a nickname to enter online modes." },
			new[] { "Timeout", "The server did not answer. Please try again." }, new[] { "NoneOfComp", "There are no competitions now." },
			new[] { "NoneOfEventInfo", "There are no events now." }, new[] { "GetReward", "Rewards claimed!" },
			new[] { "RepeatLoginDialog", "Your account logged in on another device." } };
		foreach (string[] d in simple)
		{
			GameObject dialog = dialogs[(DialogType)Enum.Parse(typeof(DialogType), d[0])];
			// The label name is the dialog name plus Text, for example BuyFailText.
			Label(dialog, d[0] + "Text", d[1]);
			// BuyWait is the only dialog in the list that gets no close control here.
			if (d[0] != "BuyWait") Close(dialog);
		}
		GameObject nickname = dialogs[DialogType.EditUserNickname];
		// EditUserNickname already received its text and close control in the loop; only its input
		// component is added here.
		nickname.AddComponent<NickNameInputDialog>();
		GameObject exit = dialogs[DialogType.Exit];
		Label(exit, "ExitText", "Leave the game?");
		Button(exit, "ExitOK", () => BillingManager.ExitGame(), "Leave");
		Close(exit, "Stay");
		GameObject notice = dialogs[DialogType.NoticeInfo];
		NoticeController notices = Comp<NoticeController>(game);
		notices.labTitle = Label(notice, "NoticeTitle", string.Empty);
		notices.labContent = Label(notice, "NoticeContent", string.Empty);
		ClickComp<CloseNoticeInfoButton>(notice, "CloseNoticeInfo", "OK");
		GameObject wait = dialogs[DialogType.BuyWait];
		Comp<RotationAnimation>(wait, "WaitIcon").axisnType = AxisnType.z;
		GameObject missile = dialogs[DialogType.MissileBuy];
		MissileDeficiencyDialog missileDeficiency = Comp<MissileDeficiencyDialog>(missile, "MissilePack");
		// Money receives the product id and price string unchanged; the pack grants missileCount,
		// three missiles.
		missileDeficiency.costInfo = Money("missile_pack", "199#3000000");
		missileDeficiency.missileCount = 3;
		Button(missileDeficiency.gameObject, "MissilePackBuyButton", missileDeficiency, "BuyMissile", "Buy 3 missiles");
	}

	/// <summary>The prefabs that the scripts load by name.</summary>
	private static void BuildPrefabs()
	{
		// Clearing first keeps entries from an earlier run out of this registration.
		prefabObjects.Clear();
		Prefab<CompetitionListItem>("CompetitionListItem").gameObject.AddComponent<UIWidget>();
		RewardItemPrefab reward = Prefab<RewardItemPrefab>("RewardItemPrefab");
		reward.gameObject.AddComponent<UIWidget>();
		reward.background = new UIWidget[] { Sprite(reward.gameObject, "Background0", string.Empty), Sprite(reward.gameObject, "Background1", string.Empty) };
		Prefab<FinishedRewardItem>("CompetitionFinishGiftItem");
		Prefab<ChildContent>("ChildContent");
		Prefab<FinishedRewardItem>("TopRewardItem");
		Prefab<FinishedRewardItem>("FinishedRewardItem");
		Prefab<RankDiamondItemShow>("RankDiamondItem");
		Prefab<RankCompItemShow>("RankCompItem");
		Prefab<RankTitle>("RankTitle").gameObject.AddComponent<UIButton>();
		Prefab<EventTitle>("EventTitle").gameObject.AddComponent<UIButton>();
		EventContentItemShow content = Prefab<EventContentItemShow>("EventContentItem");
		content.btnReceive = Comp<UIButton>(content.gameObject, "ReceiveButton");
		content.btnReceive.onClick.Add(new EventDelegate(content, "Receive"));
		content.labReceive = Label(content.btnReceive.gameObject, "Label", string.Empty);
		Prefab<LotteryAwardDataController>("LotteryAwardData");
		DynamicSpreeShow spree = Prefab<DynamicSpreeShow>("DynamicSpreeItem");
		Button(spree.gameObject, "SpreeDetailsButton", spree, "ShowSpree", "Details");
		Button(spree.gameObject, "SpreeBuyButton", spree, "TryToBuySpree", "Buy");
		// Each object is registered under its dictionary key, so two Prefab calls with one name
		// would register only the later object.
		foreach (System.Collections.Generic.KeyValuePair<string, GameObject> prefab in prefabObjects) EngineLoop.RegisterPrefab(prefab.Key, prefab.Value);
	}

	/// <summary>Built as scene objects, then registered as prefabs once whole.</summary>
	private static readonly System.Collections.Generic.Dictionary<string, GameObject> prefabObjects = new System.Collections.Generic.Dictionary<string, GameObject>();

	/// <summary>
	/// Creates a new GameObject called name, adds a T and records the object under name, replacing
	/// any earlier entry. The caller finishes building it before BuildPrefabs registers the table.
	/// </summary>
	private static T Prefab<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		T comp = go.AddComponent<T>();
		prefabObjects[name] = go;
		return comp;
	}
	#endregion
}

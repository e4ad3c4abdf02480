/*
 * Fills the game-wide objects and the garage, store, level and race screens with their components
 * and the inspector values those components hold. These include the motor catalogue with its unit
 * upgrade tables, the diamond, gold, prop and bundle packs, weapons, props, seasons and levels.
 * Each builder hangs components under panels that Build already put in menus and dialogs, wires
 * buttons to handler method names or lambdas, and links controllers to one another. The static
 * fields carry controllers from one builder to the next, so the calling order matters: BuildRace
 * sets seasonShow before BuildStore reads it, and the garage looks up the MotorShowController that
 * BuildMotors made under game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UI;
using XLocalization;

public static partial class SceneBuilder
{
	/// <summary>Motor ids by grade (D, C, B, A, S, R), as the competition limits read them.</summary>
	private static readonly int[] motorGrades = { 0, 0, 1, 1, 1, 2, 2, 3, 3, 4, 4, 3, 4, 5, 5 };
	/// <summary>
	/// BuildRace sets this and BuildStore hands it to DiamondBuyQueue, so BuildRace must run first.
	/// </summary>
	private static SeasonShowController seasonShow;
	private static PropSelectedInfo propSelected;
	/// <summary>
	/// Created in the weapon part of BuildGarage and reused later in the same method for the prop
	/// menu's WeaponButton and PropSelectedInfo, and by each weapon button's lambda.
	/// </summary>
	private static WeaponSelectController weaponSelect;
	private static AllMissionsController missionsController;
	private static DailyMissions dailyMissions;

	#region data
	/// <summary>
	/// Creates one MotorData child per motor under a MotorShowController on game. Every price and
	/// unit value is derived from the motor's grade in motorGrades, which must hold at least
	/// GameData.MotorCount entries.
	/// </summary>
	private static void BuildMotors()
	{
		MotorShowController show = Comp<MotorShowController>(game);
		show.updateGlow = Obj(show.gameObject, "UpdateGlow", false);
		List<MotorData> motors = new List<MotorData>();
		for (int i = 0; i < GameData.MotorCount; i++)
		{
			MotorData motor = Comp<MotorData>(show.gameObject, "Motor" + i);
			// The grade is read by index; for example, motor 5 has grade 2.
			int grade = motorGrades[i];
			motor.motorIndex = i;
			// MotorType is cast from the index, so motor i is MotorType i.
			motor.motorType = (MotorType)i;
			// Name keys run upward from COMMONUTIL_10: motor 3 uses COMMONUTIL_13.
			motor.motorName = new StringHelper { Key = "COMMONUTIL_" + (10 + i) };
			motor.motorGrade = grade;
			// The cases are checked in order. Motors 9 and 10 take a Lottery cost of 0 whatever
			// their grade. Otherwise grade 5 is a money price, grades 0 and 1 pay 3000 + 4000·i
			// gold, and the rest pay 150 diamonds per grade level. So motor 3 (grade 1) costs
			// 15000 gold and motor 5 (grade 2) costs 300 diamonds.
			motor.unLockCost = i == 9 || i == 10 ? Cost(CostType.Lottery, 0)
				: grade == 5 ? Money("motor_" + i, "499#7500000")
				: grade <= 1 ? Cost(CostType.Gold, 3000 + 4000 * i) : Cost(CostType.Diamond, 150 * grade);
			// The hire, upgrade-all, gift and promo prices all scale with grade + 1, so grade 0 is
			// not free: a grade 2 motor hires for 900 gold and upgrades all for 120 diamonds.
			motor.hiredCost = Cost(CostType.Gold, 300 * (grade + 1));
			motor.allUpdateCost = Cost(CostType.Diamond, 40 * (grade + 1));
			motor.handselCost = Cost(CostType.Diamond, 100 * (grade + 1));
			motor.promoCost = Cost(CostType.Diamond, 100 * (grade + 1));
			MotorUnitType[] types = { MotorUnitType.Engine, MotorUnitType.Tire, MotorUnitType.Nitrogen, MotorUnitType.Handling };
			// The three arrays line up by index with types, and a unit's level-g value is bases[u]
			// + steps[u]·g. A grade 2 Engine starts at 120 and reaches 120 + 6·5 = 150 at level 5.
			float[] bases = { 100f + 10f * grade, 30f + 2f * grade, 10f + 2f * grade, 400f + 60f * grade };
			float[] steps = { 6f, 1f, 1.5f, 40f };
			motor.motorUnits = new MotorUnit[types.Length];
			for (int u = 0; u < types.Length; u++)
			{
				motor.motorUnits[u] = new MotorUnit { type = types[u], unitGradeInfos = new MotorUnitGradeInfo[6] };
				// Each unit has six levels. Level 0 is free, levels 1 to 3 cost 400·g·(grade + 1)
				// gold, and levels 4 and 5 cost 10·g diamonds; level 3 of a grade 2 motor costs
				// 3600 gold.
				for (int g = 0; g < 6; g++)
					motor.motorUnits[u].unitGradeInfos[g] = new MotorUnitGradeInfo { unitValue = bases[u] + steps[u] * g,
						buyCost = g == 0 ? Cost(CostType.Gold, 0) : g < 4 ? Cost(CostType.Gold, 400 * g * (grade + 1)) : Cost(CostType.Diamond, 10 * g) };
			}
			motors.Add(motor);
		}
		// Motors is given allMotors as well, so it starts out listing every motor.
		show.allMotors = motors.ToArray();
		show.Motors = show.allMotors;
		Comp<MotorCameraController>(game);
	}

	/// <summary>
	/// Sets the fixed catalogues of the store controllers on game: diamond and gold packs bought
	/// with money, the prop stock entries and three bundle slots.
	/// </summary>
	private static void BuildPacks()
	{
		DynamicDiamondController diamonds = Comp<DynamicDiamondController>(game);
		// Each pair is {count, price}. The string passed to Money is the price, '#', and the price
		// times 15000, so the first pack gives 60 diamonds with the string "99#1485000".
		int[][] diamondPacks = { new[] { 60, 99 }, new[] { 300, 499 }, new[] { 680, 999 }, new[] { 1280, 1999 }, new[] { 3280, 4999 } };
		diamonds.bigDiamond = new DynamicDiamondData[diamondPacks.Length];
		for (int i = 0; i < diamondPacks.Length; i++)
			diamonds.bigDiamond[i] = new DynamicDiamondData { diamondId = i, count = diamondPacks[i][0], isHot = i == 2,
				costInfo = Money("diamond_" + i, diamondPacks[i][1] + "#" + diamondPacks[i][1] * 15000) };
		// The small list is given the big list's array, so both show the same five packs.
		diamonds.smallDiamond = diamonds.bigDiamond;
		DynamicGoldController golds = Comp<DynamicGoldController>(game);
		int[][] goldPacks = { new[] { 6000, 99 }, new[] { 32000, 499 }, new[] { 68000, 999 }, new[] { 140000, 1999 } };
		golds.bigGold = new DynamicGoldData[goldPacks.Length];
		for (int i = 0; i < goldPacks.Length; i++)
			golds.bigGold[i] = new DynamicGoldData { goldId = i, count = goldPacks[i][0], isHot = i == 1,
				costInfo = Money("gold_" + i, goldPacks[i][1] + "#" + goldPacks[i][1] * 15000) };
		golds.smallGold = golds.bigGold;
		DynamicPropController props = Comp<DynamicPropController>(game);
		props.propDatas = new DynamicPropData[7];
		// Seven entries with prop ids 1 to 7, each with backCount 3; the missile entry repeats id
		// 6 but with backCount 5.
		for (int i = 0; i < 7; i++) props.propDatas[i] = new DynamicPropData { propId = i + 1, backCount = 3 };
		props.missilePropData = new DynamicPropData { propId = 6, backCount = 5 };
		DynamicSpreeController sprees = Comp<DynamicSpreeController>(game);
		sprees.spreeShowInfos = new DynamicSpreeShowInfo[3];
		// The three bundle slots are created with default values.
		for (int i = 0; i < 3; i++) sprees.spreeShowInfos[i] = new DynamicSpreeShowInfo();
	}
	#endregion

	#region garage
	/// <summary>
	/// Builds the garage, motor view, motor upgrade, weapon and prop menus. It relies on Build
	/// having made the menu panels and menuRoot's MenuRootController, and on BuildSingletons having
	/// made the MotorShowController under game.
	/// </summary>
	private static void BuildGarage()
	{
		GameObject garage = menus[MenuType.GARAGE];
		TopBoard(garage);
		MotorViewButton view = ClickComp<MotorViewButton>(garage, "MotorViewButton", "Motor");
		view.rootController = menuRoot.GetComponent<MenuRootController>();
		// The true argument includes inactive children, and [0] takes the first
		// MotorShowController found under game, where BuildMotors creates it.
		view.showController = game.GetComponentsInChildren<MotorShowController>(true)[0];
		Button(garage, "NextMotorButton", view.showController, "ShowNext", ">");
		Button(garage, "PreMotorButton", view.showController, "ShowPre", "<");
		StartBoard board = Comp<StartBoard>(garage);
		// The BuyMotorButton's object becomes goBuyMotorButton, and the promo button below calls
		// BuyPromoMotor on this same component.
		BuyMotorButton buy = ClickComp<BuyMotorButton>(board.gameObject, "BuyMotorButton", "Unlock");
		buy.motorLockTag = Comp<MotorLockTag>(garage);
		board.goBuyMotorButton = buy.gameObject;
		board.goOtherBuyMotorButton = Button(board.gameObject, "PromoMotorButton", buy, "BuyPromoMotor", "Unlock at promo price");
		board.goHireMotorButton = ClickComp<HireMotorButton>(board.gameObject, "HireMotorButton", "Hire").gameObject;
		UpdateMotorButton updateMotor = ClickComp<UpdateMotorButton>(board.gameObject, "UpdateMotorButton", "Upgrade");
		updateMotor.uiButton = updateMotor.GetComponent<UIButton>();
		board.goUpdateButton = updateMotor.gameObject;
		board.goStartButton = ClickComp<StartGameButton>(board.gameObject, "StartButton", "Start").gameObject;
		board.goAllUpdateButton = ClickComp<AllUpdateMotorButton>(board.gameObject, "AllUpdateMotorButton", "Upgrade all").gameObject;
		board.goUpdateMaxButton = ClickComp<UpdateMaxMotorButton>(board.gameObject, "UpdateMaxMotorButton", "Fully upgraded").gameObject;
		board.goLotteryButton = ClickComp<LotteryButton>(board.gameObject, "GarageLotteryButton", "Win it in the lottery").gameObject;
		ClickComp<BuyGoldGiveMotorButton>(garage, "BuyGoldGiveMotorButton", "Bundle");
		MotorBars(garage);

		GameObject motorView = menus[MenuType.MOTOR_VIEW];
		TopBoard(motorView);
		MotorBars(motorView);
		ClickComp<GarageButton>(motorView, "GarageButton", "Garage");

		GameObject update = menus[MenuType.MOTOR_UPDATE];
		TopBoard(update);
		ClickComp<GarageButton>(update, "UpdateGarageButton", "Garage");
		// Builds one row per MotorUnitType value, in enum order. Each row's button calls
		// UpdateUnit on the row itself and carries a cost label and icon; for example, the Engine
		// row is UpdateEngine, with button UpdateEngineButton and bar EngineBar.
		foreach (MotorUnitType type in Enum.GetValues(typeof(MotorUnitType)))
		{
			UpdateUnitButton unit = Comp<UpdateUnitButton>(update, "Update" + type);
			unit.type = type;
			unit.updateButton = Comp<UIButton>(unit.gameObject, "Update" + type + "Button");
			unit.updateButton.onClick.Add(new EventDelegate(unit, "UpdateUnit"));
			unit.costLabel = Label(unit.updateButton.gameObject, "costLabel", string.Empty);
			unit.costIcon = Sprite(unit.updateButton.gameObject, "costIcon", string.Empty);
			MotorUnitProgressBar bar = Comp<MotorUnitProgressBar>(unit.gameObject, type + "Bar");
			bar.type = type;
		}
		// The upgrade menu has its own StartBoard with its own start, upgrade-all and
		// fully-upgraded objects, separate from the garage's board.
		StartBoard updateBoard = Comp<StartBoard>(update, "UpdateStartBoard");
		updateBoard.goStartButton = ClickComp<StartGameButton>(updateBoard.gameObject, "UpdateStartButton", "Start").gameObject;
		updateBoard.goAllUpdateButton = ClickComp<AllUpdateMotorButton>(updateBoard.gameObject, "UpdateAllButton", "Upgrade all").gameObject;
		updateBoard.goUpdateMaxButton = ClickComp<UpdateMaxMotorButton>(updateBoard.gameObject, "UpdateMaxButton", "Fully upgraded").gameObject;

		GameObject weapon = menus[MenuType.WEAPON];
		TopBoard(weapon);
		weaponSelect = Comp<WeaponSelectController>(game);
		// Keys and costs line up by index with weapons 0 to 3. Weapon 0 costs 0 gold, and every
		// weapon has a buyCount of 3.
		string[] weaponKeys = { "WEAPONSHOWCONTROLLER", "WEAPONSHOWCONTROLLER_1", "WEAPONSHOWCONTROLLER_2", "WEAPONSHOWCONTROLLER_3" };
		CostInfo[] weaponCosts = { Cost(CostType.Gold, 0), Cost(CostType.Gold, 300), Cost(CostType.Diamond, 5), Cost(CostType.Diamond, 8) };
		weaponSelect.weapons = new WeaponData[4];
		for (int i = 0; i < 4; i++)
		{
			WeaponData data = Comp<WeaponData>(weaponSelect.gameObject, "Weapon" + i);
			data.weaponIndex = i;
			// WeaponType is cast from the index, so weapon i is WeaponType i.
			data.type = (WeaponType)i;
			data.weaponName = new StringHelper { Key = weaponKeys[i] };
			data.buyCost = weaponCosts[i];
			data.buyCount = 3;
			weaponSelect.weapons[i] = data;
			// This is a per-iteration copy, so each lambda shows its own weapon; capturing i would
			// give every button the value i has after the loop, which is 4.
			int index = i;
			Button(weapon, "Weapon" + i + "Button", () => weaponSelect.ShowWeapon(index), "Weapon " + i);
		}
		weaponSelect.labName = Label(weapon, "WeaponName", string.Empty);
		weaponSelect.labCount = Label(weapon, "WeaponCount", string.Empty);
		weaponSelect.labCost = Label(weapon, "WeaponCost", string.Empty);
		weaponSelect.sprCostIcon = Sprite(weapon, "WeaponCostIcon", string.Empty);
		weaponSelect.buyButton = Button(weapon, "BuyWeaponButton", weaponSelect, "BuySelectedWeapon", "Buy");

		GameObject prop = menus[MenuType.PROP];
		TopBoard(prop);
		ClickComp<StartGameButton>(prop, "PropStartButton", "Race");
		WeaponButton weaponButton = ClickComp<WeaponButton>(prop, "WeaponButton", "Weapon");
		weaponButton.rootController = menuRoot.GetComponent<MenuRootController>();
		weaponButton.selectController = weaponSelect;
		propSelected = Comp<PropSelectedInfo>(prop);
		propSelected.weaponController = weaponSelect;
		// The four arrays line up by index across eight props. propValues gives each prop's
		// PropInfo value; for example, prop 5, Performance, gets 10 and costs 8 diamonds.
		PropType[] propTypes = { PropType.Coin, PropType.StartSprint, PropType.Reserve, PropType.Shield, PropType.RevivalSprint, PropType.Performance, PropType.Missile, PropType.AddNitrogen };
		string[] propKeys = { "UI_UIINFO_33", "COMMONUTIL_44", "COMMONUTIL_45", "COMMONUTIL_46", "COMMONUTIL_47", "COMMONUTIL_48", "COMMONUTIL_43", "COMMONUTIL_49" };
		float[] propValues = { 0, 3, 0, 0, 3, 10, 0, 0 };
		CostInfo[] propCosts = { Cost(CostType.Gold, 200), Cost(CostType.Gold, 300), Cost(CostType.Gold, 300), Cost(CostType.Diamond, 5),
			Cost(CostType.Gold, 300), Cost(CostType.Diamond, 8), Cost(CostType.Diamond, 5), Cost(CostType.Diamond, 3) };
		// Holds seven entries for eight props. Row 0 (Coin) keeps its PropData only on its row,
		// and rows 1 to 7 are stored one slot lower at i - 1, so propDatas[0] is StartSprint.
		propSelected.propDatas = new PropData[7];
		for (int i = 0; i < propTypes.Length; i++)
		{
			PropShowController row = Comp<PropShowController>(prop, "Prop" + i);
			// PropData goes on the row's own object rather than a new child, so the row and its
			// data share one object.
			PropData data = row.gameObject.AddComponent<PropData>();
			data.propIndex = i;
			data.propName = new StringHelper { Key = propKeys[i] };
			// Icon names come from the enum name, for example Icon_Prop_Shield.
			data.propIconName = "Icon_Prop_" + propTypes[i];
			data.propInfo = new PropInfo { type = propTypes[i], value = propValues[i] };
			data.buyCost = propCosts[i];
			row.propData = data;
			Button(row.gameObject, "BuyProp" + i, row, "BuyProp", "Buy");
			if (i > 0) propSelected.propDatas[i - 1] = data;
		}
		RandomProp random = Comp<RandomProp>(prop);
		// The random pool has four entries; Weapon appears only here, not among the props offered
		// for sale.
		random.randomPropInfos = new[] { new PropInfo { type = PropType.Coin, value = 20 }, new PropInfo { type = PropType.StartSprint, value = 3 },
			new PropInfo { type = PropType.Performance, value = 15 }, new PropInfo { type = PropType.Weapon, value = 1 } };
	}

	/// <summary>A dialog offering a pack: its buy button, the buttons that step through packs, and cancel.</summary>
	private static void PackDialog<T>(DialogType type, string buyName, string buyMethod, string stepName, string less, string more) where T : MonoBehaviour
	{
		// The dialog panel must already be in dialogs, which Build fills for every DialogType
		// except None. The controller T is added to the panel itself and all three buttons call
		// into it, with Left and Right as fixed method names.
		GameObject dialog = dialogs[type];
		T controller = dialog.AddComponent<T>();
		Button(dialog, buyName, controller, buyMethod, "Buy");
		Button(dialog, stepName + "Left", controller, "Left", less);
		Button(dialog, stepName + "Right", controller, "Right", more);
		Close(dialog, "Cancel");
	}

	/// <summary>
	/// Adds one MotorUnitProgressBar per MotorUnitType under the menu, named after the type with a
	/// Bar suffix. The garage and motor view use this, while the upgrade menu makes its bars inside
	/// each row.
	/// </summary>
	private static void MotorBars(GameObject menu)
	{
		foreach (MotorUnitType type in Enum.GetValues(typeof(MotorUnitType)))
			Comp<MotorUnitProgressBar>(menu, type + "Bar").type = type;
	}
	#endregion

	#region store
	/// <summary>
	/// Builds the store menu's tabbed pages and buy buttons, then the store dialogs. It reads
	/// seasonShow, so BuildRace must run first, and its button ids match the pack indexes set by
	/// BuildPacks.
	/// </summary>
	private static void BuildStore()
	{
		GameObject store = menus[MenuType.STORE];
		TopBoard(store);
		StoreBoardController board = Comp<StoreBoardController>(store);
		// Tab names also name their pages: DiamondTab pairs with DiamondPage, and pages uses the
		// same index as tabs.
		string[] tabs = { "DiamondTab", "GoldByMoneyTab", "GoldTab", "SpreeTab" };
		board.toggles = new UIToggle[4];
		GameObject[] pages = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			UIToggle toggle = board.toggles[i] = Comp<UIToggle>(store, tabs[i]);
			// Group 1 makes the four tabs act as one radio set, with one on at a time.
			toggle.group = 1;
			pages[i] = Obj(store, tabs[i].Replace("Tab", "Page"), false);
			GameObject page = pages[i];
			// page and toggle are declared inside the loop, so each lambda keeps its own pair and
			// shows its page only while its tab is on.
			toggle.onChange.Add(new EventDelegate(() => page.SetActive(toggle.value)));
		}
		Button(store, "ShowDiamondButton", board, "ShowDiamond", "Diamonds");
		Button(store, "ShowGoldByMoneyButton", board, "ShowGoldByMoney", "Gold for money");
		Button(store, "ShowGoldButton", board, "ShowGold", "Gold for diamonds");
		Button(store, "ShowSpreeButton", board, "ShowSpree", "Bundles");
		board.payToggles = new UIToggle[2];
		for (int i = 0; i < 2; i++)
		{
			UIToggle pay = board.payToggles[i] = Comp<UIToggle>(store, "PayWay" + i);
			// The pay-way toggles use group 2, so choosing a pay way does not switch off the
			// active tab in group 1.
			pay.group = 2;
			pay.gameObject.AddComponent<ButtonChangePay>().pwType = (PayWay)i;
		}
		// Five diamond buttons and four gold-for-money buttons, matching by id the five and four
		// packs built in BuildPacks.
		for (int i = 0; i < 5; i++)
		{
			BuyDiamondButton diamond = ClickComp<BuyDiamondButton>(pages[0], "BuyDiamond" + i, "Buy");
			diamond.diamondId = i;
		}
		for (int i = 0; i < 4; i++)
		{
			MoneyBuyGoldButton gold = ClickComp<MoneyBuyGoldButton>(pages[1], "MoneyBuyGold" + i, "Buy");
			gold.goldId = i;
		}
		// Each trade pays trades[i] diamonds and has a handsel of trades[i]·8·i gold. So trade 0
		// has none, and trade 2 pays 100 diamonds with 1600 gold.
		int[] trades = { 10, 50, 100, 300 };
		for (int i = 0; i < trades.Length; i++)
		{
			BuyGoldButton trade = Comp<BuyGoldButton>(pages[2], "BuyGold" + i);
			trade.payCost = Cost(CostType.Diamond, trades[i]);
			trade.handselCost = Cost(CostType.Gold, trades[i] * 8 * i);
			Button(trade.gameObject, "BuyGoldButton" + i, trade, "BuyGold", "Trade");
		}
		Comp<GenerateDynamicSpreeItem>(pages[3], "SpreeList");
		ClickComp<GetFreeDiamondButton>(pages[0], "GetFreeDiamondButton", "Free diamonds").freeCount = 5;

		// The queue lives under menuRoot and takes seasonShow from BuildRace.
		Comp<DiamondBuyQueue>(menuRoot).seasonController = seasonShow;
		// the store's dialogs
		PackDialog<DiamondDeficiencyDialog>(DialogType.DiamondDeficiency, "DeficiencyBuyDiamond", "BuyDiamond", "Deficiency", "<", ">");
		PackDialog<GoldDeficiencyByMoneyDialog>(DialogType.GoldDeficiencyByMoney, "GoldDeficiencyBuyGold", "BuyGold", "GoldDeficiency", "<", ">");
		GameObject confirm = dialogs[DialogType.Confirm];
		// Fetches the queue just created; the true flag includes inactive children and [0] takes
		// the first one found.
		DiamondBuyQueue queue = menuRoot.GetComponentsInChildren<DiamondBuyQueue>(true)[0];
		queue.countLabel = Label(confirm, "ConfirmCount", string.Empty);
		queue.infoLabel = Label(confirm, "ConfirmInfo", string.Empty);
		Button(confirm, "ConfirmOK", () => { DialogRootController.instance.CloseDialog(); queue.DoDiamondBuy(); }, "OK");
		Close(confirm, "Cancel");
		// The prop dialog steps with - and + captions instead of arrows.
		PackDialog<DynamicPropDialog>(DialogType.PropDeficiency, "PropDeficiencyBuy", "BuyProp", "PropDeficiency", "-", "+");
		GameObject missile = dialogs[DialogType.MissileBuy];
		// The missile dialog has one buy button and no stepping buttons, so it is built directly
		// rather than through PackDialog.
		MissileBuyDialog missileDialog = missile.AddComponent<MissileBuyDialog>();
		Button(missile, "MissileBuyButton", missileDialog, "BuyProp", "Buy");
		Close(missile, "Cancel");
	}
	#endregion

	#region levels and race
	/// <summary>
	/// Builds season and level data with their select buttons, plus the level info, loading, race
	/// HUD, pause and race-over menus. It sets seasonShow for later builders and looks up the
	/// PlayExeMessage that BuildSingletons made under game.
	/// </summary>
	private static void BuildRace()
	{
		GameObject level = menus[MenuType.LEVEL];
		TopBoard(level);
		seasonShow = Comp<SeasonShowController>(level);
		seasonShow.seasons = new SeasonData[GameData.SeasonCount];
		seasonShow.seasonPanels = new GameObject[GameData.SeasonCount];
		LevelType[] types = { LevelType.Classic, LevelType.Knockout, LevelType.Fence };
		for (int s = 0; s < GameData.SeasonCount; s++)
		{
			SeasonData season = Comp<SeasonData>(seasonShow.gameObject, "Season" + s);
			season.seasonIndex = s;
			season.seasonName = "Season " + (s + 1);
			// The unlock cost is 100 diamonds per season index, so the first season costs 0.
			season.unLockCost = Cost(CostType.Diamond, 100 * s);
			seasonShow.seasons[s] = season;
			// Each season's level buttons go under their own panel (Season0Levels, Season1Levels
			// and so on), held in seasonPanels at the same index.
			GameObject panel = seasonShow.seasonPanels[s] = Obj(level, "Season" + s + "Levels");
			season.levels = new LevelData[GameData.LevelCount];
			for (int l = 0; l < GameData.LevelCount; l++)
			{
				LevelData data = Comp<LevelData>(season.gameObject, "Level" + l);
				// The map id is the level's flat index across all seasons, wrapped at 18: flat
				// level 20 uses map 2. The scene name uses the same id.
				int map = (s * GameData.LevelCount + l) % 18;
				data.seasonIndex = s;
				data.levelIndex = l;
				data.levelName = "Season " + (s + 1) + " - " + (l + 1);
				// Level types cycle Classic, Knockout, Fence by level index, so level 4 is
				// Knockout. Classic levels get two laps, and Fence levels get player counts of 1
				// while the others get 6.
				data.levelType = types[l % 3];
				data.levelMap = UIInfo.GetLevelMapSpriteByMapId(map);
				data.levelScene = "Scene_" + map;
				data.lapCount = data.levelType == LevelType.Classic ? 2 : 1;
				data.playerCount = data.levelType == LevelType.Fence ? new[] { 1, 1, 1 } : new[] { 6, 6, 6 };
				data.aiInfos = new LevelAIInfo[5];
				// % binds tighter than +, so aiLevel is s + (a % 3). In season 1, AI 4 gets level
				// 2, MotorType 8 and WeaponType 0.
				for (int a = 0; a < 5; a++) data.aiInfos[a] = new LevelAIInfo { aiLevel = s + a % 3, motorType = (MotorType)(a * 2 % 15), weaponType = (WeaponType)(a % 4) };
				data.tasks = new[] { new LevelTask { type = TaskType.GetCoin, exeCount = 5 + l } };
				data.knockoutTime = 15f;
				// The gold reward grows by 50 per flat level index, so flat level 3 pays 300; the
				// coin task above asks for 5 + l coins.
				data.rewardGold = 150 + 50 * (s * GameData.LevelCount + l);
				season.levels[l] = data;
				LevelSelectButton select = Comp<LevelSelectButton>(panel, "Level" + s + "_" + l);
				// These buttons get a UISprite and UIButton directly and no caption Label, unlike
				// those made by ClickComp.
				select.gameObject.AddComponent<UISprite>();
				select.uiButton = select.gameObject.AddComponent<UIButton>();
				select.seasonData = season;
				select.leveData = data;
			}
		}
		Button(level, "NextSeasonButton", seasonShow, "ShowNext", ">");
		Button(level, "PreSeasonButton", seasonShow, "ShowPre", "<");
		ClickComp<UnLockSeasonButton>(level, "UnLockSeasonButton", "Unlock season").seasonController = seasonShow;
		// [0] takes the first PlayExeMessage found under game, including inactive objects.
		game.GetComponentsInChildren<PlayExeMessage>(true)[0].seasonController = seasonShow;

		GameObject info = menus[MenuType.LEVEL_INFO];
		TopBoard(info);
		LevelInfo levelInfo = Comp<LevelInfo>(info);
		levelInfo.startButton = ClickComp<StartGameButton>(info, "LevelStartButton", "Start").gameObject;
		UnLockLevelButton unlock = ClickComp<UnLockLevelButton>(info, "UnLockLevelButton", "Unlock level");
		unlock.levelInfo = levelInfo;
		unlock.unLockCost = Cost(CostType.Diamond, 20);
		levelInfo.unLockButton = unlock.gameObject;

		GameObject load = menus[MenuType.START_LOAD];
		Label(load, "LoadingTip", "Get ready...");
		CountDownBoard countDown = Comp<CountDownBoard>(load);
		foreach (string name in new[] { "countDownOne", "countDownTwo", "countDownThree", "countDownGO" })
		{
			// Substring(9) strips the nine-character countDown prefix, giving the sprites
			// CountDown_One, CountDown_Two, CountDown_Three and CountDown_GO.
			UISprite s = Sprite(countDown.gameObject, name, "CountDown_" + name.Substring(9));
			s.gameObject.SetActive(false);
			// Each name must be a public field of CountDownBoard; for any other name GetField
			// returns null and the SetValue call throws a NullReferenceException.
			typeof(CountDownBoard).GetField(name).SetValue(countDown, s.gameObject);
		}
		// The PLAY and BUTTON_PLAY menus get the same HUD and differ only in their steering mode
		// button.
		Hud(menus[MenuType.PLAY], false);
		Hud(menus[MenuType.BUTTON_PLAY], true);

		GameObject pause = menus[MenuType.PAUSE];
		// Back to the race calls Resume on the PlayExeMessage under game.
		Button(pause, "PauseBackButton", game.GetComponentsInChildren<PlayExeMessage>(true)[0], "Resume", "Back to the race");
		ClickComp<BackMainButton>(pause, "PauseBackMainButton", "Leave the race");
		ClickComp<MusicToggleButton>(pause, "PauseMusicToggle", "Music");
		GameObject over = menus[MenuType.OVER];
		ClickComp<NextLevelButton>(over, "NextLevelButton", "Next level");
		ClickComp<StartGameButton>(over, "RestartButton", "Race again");
		ClickComp<BackMainButton>(over, "BackMainButton", "Main menu");
		ButtonShare share = Comp<ButtonShare>(over, "ShareBoard");
		share.goVideosBtn = Button(share.gameObject, "ShareButton", share, "ShowVideos", "Share for double gold");
		ClickComp<BtnPlayVideo>(over, "PlayVideoButton", "Watch a video");
	}

	/// <summary>The race screen: the HUD and the race's buttons; the buttons screen has steering buttons.</summary>
	private static void Hud(GameObject menu, bool isButtonMode)
	{
		// The lap-and-time group and the time-only group are siblings under RaceInfo, each with
		// its own labels.
		RaceInfoShow hud = Comp<RaceInfoShow>(menu, "RaceInfo");
		hud.lapAndTime = Obj(hud.gameObject, "lapAndTime");
		hud.lapLabel = Label(hud.lapAndTime, "lapLabel", string.Empty);
		hud.lapInfoLabel = Label(hud.lapAndTime, "lapInfoLabel", string.Empty);
		hud.timeWithLapLabel = Label(hud.lapAndTime, "timeWithLapLabel", string.Empty);
		hud.onlyTime = Obj(hud.gameObject, "onlyTime");
		hud.onlyTimeLabel = Label(hud.onlyTime, "onlyTimeLabel", string.Empty);
		hud.attackButton = ClickComp<UseWeaponButton>(menu, "UseWeaponButton", "Attack").gameObject;
		hud.shieldButton = ClickComp<UseShieldButton>(menu, "UseShieldButton", "Shield").gameObject;
		hud.addNitroButton = ClickComp<UseAddNitroButton>(menu, "UseAddNitroButton", "Nitro").gameObject;
		ClickComp<UseMissileButton>(menu, "UseMissileButton", "Missile");
		ClickComp<BrakeButton>(menu, "BrakeButton", "Brake");
		ClickComp<CameraButton>(menu, "CameraButton", "Camera");
		// ChangeButton is given the same attack button object that the HUD holds.
		ClickComp<ChangeButton>(menu, "ChangeButton", "Attack mode").attackButton = hud.attackButton;
		// Button mode gets a ButtonModeButton captioned Gravity steering, and gravity mode gets a
		// GravityModeButton captioned Button steering; whichever is made becomes hud.modeButton.
		hud.modeButton = isButtonMode ? ClickComp<ButtonModeButton>(menu, "ButtonModeButton", "Gravity steering").gameObject
			: ClickComp<GravityModeButton>(menu, "GravityModeButton", "Button steering").gameObject;
		// Pause opens the PAUSE menu through MenuRootController.instance, which is read at click
		// time.
		Go(menu, "PauseButton", MenuType.PAUSE, "Pause");
	}
	#endregion
}

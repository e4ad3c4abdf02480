/*
 * Plays single-player races through Scene scripts: the lap board, rewards and sharing, props and
 * boosts, pause, auto attack, the new-player guide, music, steering and the end screens. ToStart
 * seeds UnityEngine.Random with 7 and takes a Scene from the main menu through level 0_0's info,
 * garage and prop menus. It buys the given props and asserts each menu along the way. ToOver waits
 * for the end board and then the result menu. Expected gold is recomputed from the finished
 * LevelData, so the assertions hold whatever rank a race gives.
 */
using Xunit;

public class RaceTests
{
	/// <summary>From the main menu to the count-down of the first level, buying props on the way.</summary>
	private static Scene ToStart(params string[] props)
	{
		// Seeding keeps the game's random draws the same from run to run.
		UnityEngine.Random.InitState(7);
		return ToStart(new Scene(), props);
	}

	/// <summary>
	/// This overload drives a Scene that is already set up, as the auto attack and music tests
	/// need.
	/// </summary>
	private static Scene ToStart(Scene game, params string[] props)
	{
		game.Type("click PlayButton", "click Level0_0");
		Assert.Equal("menu: LEVEL_INFO", game.Menu);
		game.Type("click LevelStartButton", "click StartButton", "wait 0.2");
		Assert.Equal("menu: PROP", game.Menu);
		foreach (string prop in props) game.Type("click " + prop, "wait 0.1");
		game.Type("click PropStartButton", "wait 0.5");
		Assert.Equal("menu: START_LOAD", game.Menu);
		// Five seconds of loading and count-down bring the race to the PLAY menu.
		game.Type("wait 5");
		Assert.Equal("menu: PLAY", game.Menu);
		return game;
	}

	/// <summary>Runs the race to its end board, then waits for the result menu.</summary>
	private static void ToOver(Scene game)
	{
		// The menu reads none once the end board shows, and the loop gives up after 120 seconds.
		// The extra three seconds let the OVER menu appear.
		for (int i = 0; i < 120 && game.Menu != "menu: none"; i++) game.Type("wait 1");
		game.Type("wait 3");
	}

	[Fact]
	public void WholeRaceEndsOnTheOverMenuWithItsRewardAndAShareDoublesTheGold()
	{
		using (Scene game = ToStart())
		{
			Assert.Equal("1", game.Value("PLAY/RaceInfo/lapAndTime/lapLabel"));
			Assert.Equal(" / 2 laps", game.Value("PLAY/RaceInfo/lapAndTime/lapInfoLabel"));
			LevelData level = GameData.selectedLevel;
			for (int i = 0; i < 120 && game.Menu != "menu: none"; i++) game.Type("wait 1");
			Assert.True(game.Shows("EndBoard/Rank"));
			Assert.Equal(UI.UIInfo.GetRankSpriteName(level.OverRank), game.Value("EndBoard/Rank"));
			int gold = CommonUtil.GetDataInt("GoldCount", 500);
			// 700 is the balance before the race, so the difference is what the race paid.
			int won = gold - 700;
			// Pay is the coins picked up plus, for the top three, rewardGold times (4 - rank) / 3
			// in integer arithmetic. For example, rewardGold 300 pays 300 at rank 1, 200 at rank 2
			// and 100 at rank 3.
			Assert.Equal(level.GetCoinCount + (level.OverRank <= 3 ? level.rewardGold * (4 - level.OverRank) / 3 : 0), won);
			// The next level unlocks only with a top-three finish.
			Assert.Equal(level.OverRank > 3, CommonUtil.GetDataBool("Season0Level1Lock", true));
			game.Type("wait 3");
			Assert.Equal("menu: OVER", game.Menu);
			game.Type("click ShareButton", "wait 0.5");
			// Sharing pays the race's gold once more.
			Assert.Equal(gold + won, CommonUtil.GetDataInt("GoldCount", 500));
			game.Type("click BackMainButton");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}

	[Fact]
	public void PropsAreUsedFromStockOrBoughtOrOfferedWhenShortOfDiamonds()
	{
		using (Scene game = ToStart("BuyProp7", "BuyProp5", "BuyProp5", "BuyProp5"))
		{
			// BuyProp7 and three BuyProp5 take 16 of the 20 diamonds and put one boost in stock.
			Assert.Equal(4, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.Equal(1, CommonUtil.GetDataInt("Prop7Count", 0));
			// The first boost comes from stock. The second, 2.5 seconds later, finds the stock
			// empty and takes 3 diamonds, 4 down to 1.
			game.Type("click UseAddNitroButton", "wait 0.1");
			Assert.Equal(0, CommonUtil.GetDataInt("Prop7Count", 0));
			game.Type("wait 2.5", "click UseAddNitroButton", "wait 0.1");
			Assert.Equal(1, CommonUtil.GetDataInt("DiamondCount", 20));
			// With 1 diamond, the missile buy dialog shows and the balance holds.
			game.Type("click UseMissileButton", "wait 0.1");
			Assert.Equal("dialogs: MissileBuy", game.Dialogs);
			Assert.Equal(1, CommonUtil.GetDataInt("DiamondCount", 20));
		}
	}

	[Fact]
	public void MissilePackDiamondBundleAndUpgradeAllTakeTheirPrice()
	{
		using (Scene game = ToStart())
		{
			// No PayNextOrder is set here, so the missile pack's order fails and no missile is
			// added.
			game.Type("click UseMissileButton", "wait 0.1", "click MissilePackBuyButton", "wait 0.5");
			Assert.StartsWith("dialogs: BuyFail", game.Dialogs);
			Assert.Equal(0, CommonUtil.GetDataInt("Prop6Count", 0));
			game.CloseAll();
			// Upgrade-all also falls short of diamonds and leaves Unit0 at grade 0.
			game.Type("click PauseButton", "click PauseBackMainButton", "click MainGarageButton", "wait 0.5", "click UpdateMotorButton", "click UpdateAllButton", "wait 0.2");
			Assert.StartsWith("dialogs: DiamondDeficiency", game.Dialogs);
			Assert.Equal(0, CommonUtil.GetDataInt("Motor0Unit0Grade", 0));
			game.CloseAll();
			game.Type("click UpdateGarageButton", "click BackButton", "click StoreButton", "wait 0.5");
			game.CloseAll();
			// With the order answered as paid, BuyDiamond1 lifts diamonds to 320, and the spree
			// then takes 50 of them for 3000 gold.
			AndroidJavaClass.PayNextOrder();
			game.Type("click BuyDiamond1", "wait 0.5");
			game.CloseAll();
			game.Type("click ShowSpreeButton", "click SpreeBuyButton#1", "wait 0.2");
			Assert.Equal("dialogs: SpreeSuccess", game.Dialogs);
			Assert.Equal(320 - 50, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.Equal(700 + 3000, CommonUtil.GetDataInt("GoldCount", 500));
			game.CloseAll();
			// Upgrade-all now succeeds, taking Unit0 to grade 5 for 40 diamonds (270 to 230).
			game.Type("key escape", "click MainGarageButton", "wait 0.5", "click UpdateMotorButton", "click UpdateAllButton", "wait 0.2");
			Assert.Equal(5, CommonUtil.GetDataInt("Motor0Unit0Grade", 0));
			Assert.Equal(320 - 50 - 40, CommonUtil.GetDataInt("DiamondCount", 20));
		}
	}

	[Fact]
	public void PauseHoldsTheRaceUntilTheBackKeyOrBackButtonReturnsToIt()
	{
		using (Scene game = ToStart())
		{
			// After a second of racing the game is paused, and the recorded race time must not
			// move during 30 seconds in PAUSE.
			game.Type("wait 1", "click PauseButton");
			float time = GameData.selectedLevel.CurrentTime;
			game.Type("wait 30");
			Assert.Equal("menu: PAUSE", game.Menu);
			Assert.Equal(time, GameData.selectedLevel.CurrentTime);
			game.Type("key escape");
			Assert.Equal("menu: PLAY", game.Menu);
			game.Type("wait 1", "click PauseButton", "click PauseBackButton", "wait 1");
			Assert.Equal("menu: PLAY", game.Menu);
			// Two seconds of racing in all, one before and one after the second pause, with a
			// little slack for frame steps.
			Assert.InRange(GameData.selectedLevel.CurrentTime, time + 1.9f, time + 2.2f);
		}
	}

	[Fact]
	public void AutoAttackUsesTheWeaponOnARivalWithinReach()
	{
		UnityEngine.Random.InitState(7);
		// The toggle is set on a fresh Scene before the race, using the overload that takes a
		// Scene; Random is seeded first because that overload does not seed it.
		using (Scene game = ToStart(new Scene().Type("click UserCenterButton", "click AutoAttackToggle", "key escape")))
		{
			// With auto attack on, the weapon button is hidden and a rival is knocked within two
			// seconds.
			Assert.False(game.Shows("PLAY/UseWeaponButton/Label"));
			game.Type("wait 2");
			Assert.True(GameData.selectedLevel.KnockedCount > 0);
		}
	}

	[Fact]
	public void CoinBonusReadsAsGoldAndGrowsTheRacesGoldByItsPercent()
	{
		// Seed 1 makes BuyProp0 draw the 20% gold bonus.
		UnityEngine.Random.InitState(1);
		using (Scene game = new Scene())
		{
			game.Type("click PlayButton", "click Level0_0", "click LevelStartButton", "click StartButton", "wait 0.2", "click BuyProp0", "wait 0.2");
			Assert.Equal("Bonus: 20% more gold from the race", game.Value("RandomProp/infoLabel"));
			int gold = CommonUtil.GetDataInt("GoldCount", 500);
			game.Type("click PropStartButton", "wait 5");
			ToOver(game);
			LevelData level = GameData.selectedLevel;
			int won = level.GetCoinCount + (level.OverRank <= 3 ? level.rewardGold * (4 - level.OverRank) / 3 : 0);
			// The bonus multiplies the race's pay by 1.2 and truncates; for example, 250 becomes
			// 300.
			Assert.Equal(gold + (int)(won * 1.2f), CommonUtil.GetDataInt("GoldCount", 500));
		}
	}

	[Fact]
	public void NewPlayerRacesTheGuideThenTheMenuGuideLeadsToTheNextRace()
	{
		// Scene(false, true) starts as a new player in the guide race, and after eight seconds it
		// sits in BUTTON_PLAY with the missile tip.
		using (Scene game = new Scene(false, true))
		{
			game.Type("wait 8");
			Assert.Equal("menu: BUTTON_PLAY", game.Menu);
			Assert.True(game.Shows("USE_MISSILE/GuideTip"));
			game.Type("click UseMissileButton");
			// The guided missile knocks one rival without taking from missile stock.
			Assert.Equal(1, GameData.selectedLevel.KnockedCount);
			Assert.Equal(0, CommonUtil.GetDataInt("Prop6Count", 0));
			ToOver(game);
			Assert.True(game.Shows("FINISH/GuideTip"));
			game.Type("click GuideFinishButton", "wait 1");
			Assert.Equal("menu: MAIN", game.Menu);
			game.CloseAll();
			// While the menu guide runs, the garage and lottery buttons leave the main menu as it
			// is.
			game.Type("click MainGarageButton", "click LotteryButton");
			Assert.Equal("menu: MAIN", game.Menu);
			game.Type("click PlayButton", "click Level0_0", "click LevelStartButton", "click UpdateMotorButton");
			Assert.True(game.Shows("UPDATE_MOTOR/GuideTip"));
			game.Type("click UpdateEngineButton", "wait 0.2");
			Assert.True(game.Shows("END_UPDATE_MOTOR/GuideTip"));
			// The guided engine upgrade reaches grade 1 and leaves gold at 700.
			Assert.Equal(1, CommonUtil.GetDataInt("Motor0Unit0Grade", 0));
			Assert.Equal(700, CommonUtil.GetDataInt("GoldCount", 500));
			game.Type("click UpdateStartButton", "wait 0.2", "click WeaponButton");
			Assert.True(game.Shows("START_SELECT_WEAPON/GuideTip"));
			// Leaving the weapon menu and starting ends the guide: no tip remains and
			// isNeedUpdateGuide is saved as false, so the next start lands on MAIN.
			game.Type("key escape", "click PropStartButton", "wait 0.5");
			Assert.False(game.Shows("GuideTip"));
			Assert.False(CommonUtil.GetDataBool("isNeedUpdateGuide", true));
			game.Restart().Type("wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}

	[Fact]
	public void GuideRaceLeftThroughThePauseLeavesNoTipOnTheMenus()
	{
		using (Scene game = new Scene(false, true))
		{
			game.Type("wait 8");
			Assert.True(game.Shows("USE_MISSILE/GuideTip"));
			// Leaving the guide race through the pause menu must clear its tip from the main menu.
			game.Type("click PauseButton", "click PauseBackMainButton", "wait 1");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.False(game.Shows("GuideTip"));
		}
	}

	[Fact]
	public void LeavingARaceBringsBackTheMenuMusic()
	{
		using (Scene game = ToStart())
		{
			// The race plays gameBackGroundMusic, and back on the main menu the menu clip plays
			// again.
			Assert.Same(SoundManager.instance.gameBackGroundMusic, SoundManager.instance.musicSource.clip);
			game.Type("click PauseButton", "click PauseBackMainButton");
			Assert.Same(SoundManager.instance.menuBackGroundMusic, SoundManager.instance.musicSource.clip);
			Assert.True(SoundManager.instance.musicSource.isPlaying);
			// Switching music off in the pause menu must keep the menu music silent after leaving.
			ToStart(game).Type("click PauseButton", "click PauseMusicToggle", "click PauseBackMainButton");
			Assert.False(SoundManager.instance.musicSource.isPlaying);
		}
	}

	[Fact]
	public void RaceScreensShowWhatTheirCodeShowsAndLeadBackTowardTheMainMenu()
	{
		using (Scene game = ToStart())
		{
			ToOver(game);
			Assert.Equal("menu: OVER", game.Menu);
			// NextLevelButton followed by two escapes must end on MAIN with no dialog.
			game.Type("click NextLevelButton", "key escape", "key escape");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.Equal("dialogs: none", game.Dialogs);
			// Level 0_1 shows the time-only label and no lap label.
			game.Type("click PlayButton", "click Level0_1", "click LevelStartButton", "click StartButton", "wait 0.2", "click PropStartButton", "wait 6");
			Assert.True(game.Shows("PLAY/RaceInfo/onlyTime/onlyTimeLabel"));
			Assert.False(game.Shows("lapLabel"));
			ToOver(game);
			// RestartButton on the result menu reloads the race.
			game.Type("click RestartButton", "wait 0.1");
			Assert.Equal("menu: START_LOAD", game.Menu);
			game.Type("wait 5", "click PauseButton", "click PauseBackMainButton", "click MainGarageButton", "wait 0.5", "click UpdateMotorButton", "wait 0.2");
			// Upgrade-all with too few diamonds opens the shortfall dialog. Its diamond buy is
			// answered as paid, and then the upgrade is confirmed.
			AndroidJavaClass.PayNextOrder();
			game.Type("click UpdateAllButton", "wait 0.2", "click DeficiencyBuyDiamond", "wait 0.5", "click CloseBuySuccess", "click ConfirmOK", "wait 0.2");
			Assert.Equal(5, CommonUtil.GetDataInt("Motor0Unit0Grade", 0));
			// At the top grade the engine row shows no cost label.
			Assert.DoesNotContain(game.Show(), l => l.StartsWith("MenuRoot/MOTOR_UPDATE/UpdateEngine/") && l.Contains("/costLabel: "));
			game.Type("click UpdateGarageButton", "wait 0.5");
			// After nine more motors, UpdateMotorButton leaves the garage menu as it is.
			for (int i = 0; i < 9; i++) game.Type("click NextMotorButton", "wait 0.5");
			game.Type("click UpdateMotorButton");
			Assert.Equal("menu: GARAGE", game.Menu);
		}
	}

	[Fact]
	public void SteeringModeBrakeAndCameraActOnTheRace()
	{
		using (Scene game = ToStart())
		{
			game.Type("wait 1");
			// The speed label is read after a second of racing. The brake lowers it, and releasing
			// brings it back to the same value within half a second.
			int speed = int.Parse(game.Value("PLAY/RaceInfo/speedLabel"));
			game.Type("press BrakeButton", "wait 0.5");
			Assert.True(int.Parse(game.Value("PLAY/RaceInfo/speedLabel")) < speed);
			game.Type("release BrakeButton", "wait 0.5");
			Assert.Equal(speed, int.Parse(game.Value("PLAY/RaceInfo/speedLabel")));
			// The gravity-mode button switches to the button menu and saves isButtonMode, and the
			// button-mode button returns to PLAY.
			game.Type("click GravityModeButton");
			Assert.Equal("menu: BUTTON_PLAY", game.Menu);
			Assert.True(CommonUtil.GetDataBool("isButtonMode", false));
			game.Type("click ButtonModeButton");
			Assert.Equal("menu: PLAY", game.Menu);
		}
	}

	[Fact]
	public void BoostForMoneyInARaceFailsUnpaidAndIsCreditedWhenPaid()
	{
		using (Scene game = ToStart("BuyProp5", "BuyProp5", "BuyProp5"))
		{
			// The second boost finds nothing to pay with and raises PropDeficiency; without
			// PayNextOrder its money buy fails and no boost is added.
			game.Type("click UseAddNitroButton", "wait 2.5", "click UseAddNitroButton", "wait 0.1");
			Assert.Equal("dialogs: PropDeficiency", game.Dialogs);
			game.Type("click PropDeficiencyBuy", "wait 0.5");
			Assert.StartsWith("dialogs: BuyFail", game.Dialogs);
			Assert.Equal(0, CommonUtil.GetDataInt("Prop7Count", 0));
			game.CloseAll();
			game.Type("wait 2.5", "click UseAddNitroButton", "wait 0.1");
			int diamonds = CommonUtil.GetDataInt("DiamondCount", 20);
			// 21 clicks on the right arrow raise the cost shown to 72, and the paid buy then
			// credits 24 boosts.
			for (int i = 0; i < 21; i++) game.Type("click PropDeficiencyRight");
			Assert.Equal("72", game.Value("PropDeficiency/labCostCount"));
			AndroidJavaClass.PayNextOrder();
			game.Type("click PropDeficiencyBuy", "wait 0.5");
			Assert.Equal(24, CommonUtil.GetDataInt("Prop7Count", 0));
			// The pack paid for covers the raised count: 300 diamonds, not the 60 of the first try.
			Assert.Equal(diamonds + 300 - 72, CommonUtil.GetDataInt("DiamondCount", 20));
		}
	}
}

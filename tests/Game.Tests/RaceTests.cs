using Xunit;

public class RaceTests
{
	/// <summary>From the main menu to the count-down of the first level, buying props on the way.</summary>
	private static Scene ToStart(params string[] props)
	{
		UnityEngine.Random.InitState(7);
		Scene game = new Scene();
		game.Type("click PlayButton", "click Level0_0");
		Assert.Equal("menu: LEVEL_INFO", game.Menu);
		game.Type("click LevelStartButton", "click StartButton", "wait 0.2");
		Assert.Equal("menu: PROP", game.Menu);
		foreach (string prop in props) game.Type("click " + prop, "wait 0.1");
		game.Type("click PropStartButton", "wait 0.5");
		Assert.Equal("menu: START_LOAD", game.Menu);
		game.Type("wait 5");
		Assert.Equal("menu: PLAY", game.Menu);
		return game;
	}

	[Fact]
	public void WholeRaceEndsOnTheOverMenuWithItsRewardAndAShareDoublesTheGold()
	{
		using (Scene game = ToStart())
		{
			Assert.Equal("1", game.Value("PLAY/RaceInfo/lapLabel"));
			Assert.Equal(" / 2 laps", game.Value("PLAY/RaceInfo/lapInfoLabel"));
			LevelData level = GameData.selectedLevel;
			for (int i = 0; i < 120 && game.Menu != "menu: none"; i++) game.Type("wait 1");
			Assert.True(game.Shows("EndBoard/Rank"));
			Assert.Equal(UI.UIInfo.GetRankSpriteName(level.OverRank), game.Value("EndBoard/Rank"));
			int gold = CommonUtil.GetDataInt("GoldCount", 500);
			int won = gold - 700;
			Assert.Equal(level.GetCoinCount + (level.OverRank <= 3 ? level.rewardGold * (4 - level.OverRank) / 3 : 0), won);
			Assert.Equal(level.OverRank > 3, CommonUtil.GetDataBool("Season0Level1Lock", true));
			game.Type("wait 3");
			Assert.Equal("menu: OVER", game.Menu);
			game.Type("click ShareButton", "wait 0.5");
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
			Assert.Equal(4, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.Equal(1, CommonUtil.GetDataInt("Prop7Count", 0));
			game.Type("click UseAddNitroButton", "wait 0.1");
			Assert.Equal(0, CommonUtil.GetDataInt("Prop7Count", 0));
			game.Type("wait 2.5", "click UseAddNitroButton", "wait 0.1");
			Assert.Equal(1, CommonUtil.GetDataInt("DiamondCount", 20));
			game.Type("click UseMissileButton", "wait 0.1");
			Assert.Equal("dialogs: MissileBuy", game.Dialogs);
			Assert.Equal(1, CommonUtil.GetDataInt("DiamondCount", 20));
		}
	}

	[Fact]
	public void SteeringModeBrakeAndCameraActOnTheRace()
	{
		using (Scene game = ToStart())
		{
			game.Type("wait 1");
			int speed = int.Parse(game.Value("PLAY/RaceInfo/speedLabel"));
			game.Type("press BrakeButton", "wait 0.5");
			Assert.True(int.Parse(game.Value("PLAY/RaceInfo/speedLabel")) < speed);
			game.Type("release BrakeButton", "wait 0.5");
			Assert.Equal(speed, int.Parse(game.Value("PLAY/RaceInfo/speedLabel")));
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
			game.Type("click UseAddNitroButton", "wait 2.5", "click UseAddNitroButton", "wait 0.1");
			Assert.Equal("dialogs: PropDeficiency", game.Dialogs);
			game.Type("click PropDeficiencyBuy", "wait 0.5");
			Assert.StartsWith("dialogs: BuyFail", game.Dialogs);
			Assert.Equal(0, CommonUtil.GetDataInt("Prop7Count", 0));
			game.CloseAll();
			game.Type("wait 2.5", "click UseAddNitroButton", "wait 0.1");
			AndroidJavaClass.PayNextOrder();
			game.Type("click PropDeficiencyBuy", "wait 0.5");
			Assert.True(CommonUtil.GetDataInt("Prop7Count", 0) > 0);
		}
	}
}

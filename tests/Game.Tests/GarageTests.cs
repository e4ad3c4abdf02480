/*
 * Exercises the garage through Scene scripts: swiping between motors, unlocking and hiring them,
 * upgrading parts, the prop shop and the weapon menu. Garage opens the garage from a fresh Scene
 * holding 700 gold and 20 diamonds. Buy makes one store purchase succeed, then returns to the
 * garage. Results are read from CommonUtil's saved values and from labels.
 */
using Xunit;

public class GarageTests
{
	private static Scene Garage()
	{
		Scene game = new Scene();
		game.Type("click MainGarageButton", "wait 0.5");
		return game;
	}

	/// <summary>From the garage, buys a gold or diamond pack with billing made to answer paid, and comes back.</summary>
	private static void Buy(Scene game, string tab, string pack)
	{
		// Buy must start from the garage, because BackButton leaves it for the main menu before
		// the store opens.
		game.Type("click BackButton", "click StoreButton", "wait 0.5");
		game.CloseAll();
		// Called just before the pack click, so that click's order is answered as paid.
		AndroidJavaClass.PayNextOrder();
		game.Type("click " + tab, "click " + pack, "wait 0.5");
		game.CloseAll();
		game.Type("click BackButton", "click MainGarageButton", "wait 0.5");
	}

	[Fact]
	public void SwipeShowsTheNextMotorAndTheButtonsItsStateAllows()
	{
		using (Scene game = Garage())
		{
			Assert.Equal("Hornet", game.Value("GARAGE/TopBoard/MotorInfo/nameLabel"));
			Assert.True(game.Shows("StartBoard/StartButton/Label"));
			Assert.False(game.Shows("StartBoard/BuyMotorButton/Label"));
			// A drag of -20 on the motor view swipes to the next motor, Lynx, which is locked: its
			// price shows and Hire replaces Start.
			game.Type("press MotorViewButton -20", "wait 0.2", "release MotorViewButton", "wait 0.5");
			Assert.Equal("Lynx", game.Value("GARAGE/TopBoard/MotorInfo/nameLabel"));
			Assert.Equal("7000", game.Value("BuyMotorButton/costLabel"));
			Assert.True(game.Shows("StartBoard/HireMotorButton/Label"));
			Assert.False(game.Shows("StartBoard/StartButton/Label"));
			game.Type("click MotorViewButton");
			Assert.Equal("menu: MOTOR_VIEW", game.Menu);
		}
	}

	[Fact]
	public void UnlockWithTooLittleGoldChangesNothingAndWithEnoughUnlocks()
	{
		using (Scene game = Garage())
		{
			// The gold shortfall dialog names the 32000 pack, and the failed buy leaves the lock
			// and the 700 gold as they were.
			game.Type("click NextMotorButton", "wait 0.5", "click BuyMotorButton", "wait 0.1");
			Assert.Equal("dialogs: GoldDeficiencyByMoney", game.Dialogs);
			Assert.Equal("32000", game.Value("GoldDeficiencyByMoney/labCount"));
			Assert.True(CommonUtil.GetDataBool("Motor1Lock", true));
			Assert.Equal(700, CommonUtil.GetDataInt("GoldCount", 500));
			game.CloseAll();
			Buy(game, "ShowGoldByMoneyButton", "MoneyBuyGold1");
			game.Type("click BuyMotorButton", "wait 0.1");
			Assert.Equal("dialogs: BuySuccess", game.Dialogs);
			Assert.False(CommonUtil.GetDataBool("Motor1Lock", true));
			// After the 32000 pack, the 7000 motor is paid out of 32700, leaving 25700.
			Assert.Equal(700 + 32000 - 7000, CommonUtil.GetDataInt("GoldCount", 500));
			game.Type("wait 1.5");
			Assert.Equal("menu: MOTOR_VIEW", game.Menu);
		}
	}

	[Fact]
	public void HireTakesGoldAndStartsAllowed()
	{
		using (Scene game = Garage())
		{
			// Hiring costs 300 gold (700 to 400) and sets the hired flag, which is enough for
			// Start to show on a locked motor.
			game.Type("click NextMotorButton", "wait 0.5", "click HireMotorButton", "wait 0.1");
			Assert.Equal(400, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.True(CommonUtil.GetDataBool("Motor1Hired", false));
			Assert.True(game.Shows("StartBoard/StartButton/Label"));
		}
	}

	[Fact]
	public void PartUpgradesToItsNextGradeThenAllPartsToTheTop()
	{
		using (Scene game = Garage())
		{
			game.Type("click UpdateMotorButton", "wait 0.2");
			Assert.Equal("menu: MOTOR_UPDATE", game.Menu);
			game.Type("click UpdateTireButton", "wait 0.2");
			// One tire upgrade takes 400 gold (700 to 300), lifts Unit1 to grade 1 and raises the
			// next grade's price to 800.
			Assert.Equal(1, CommonUtil.GetDataInt("Motor0Unit1Grade", 0));
			Assert.Equal(300, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal("800", game.Value("UpdateTireButton/costLabel"));
			game.Type("click UpdateGarageButton");
			// A diamond pack is bought before upgrade-all is tried.
			Buy(game, "ShowDiamondButton", "BuyDiamond0");
			game.Type("click UpdateMotorButton", "wait 0.2", "click UpdateAllButton", "wait 0.2");
			// All four units reach grade 5, and both the upgrade board and the garage then show
			// their max buttons.
			for (int unit = 0; unit < 4; unit++) Assert.Equal(5, CommonUtil.GetDataInt("Motor0Unit" + unit + "Grade", 0));
			Assert.True(game.Shows("UpdateStartBoard/UpdateMaxButton/Label"));
			game.Type("click UpdateGarageButton");
			Assert.Equal("menu: GARAGE", game.Menu);
			Assert.True(game.Shows("StartBoard/UpdateMaxMotorButton/Label"));
		}
	}

	[Fact]
	public void PropShopSellsForGoldOrDiamondsAndDrawsABonusForTheCoin()
	{
		using (Scene game = Garage())
		{
			game.Type("click StartButton");
			Assert.Equal("menu: LEVEL", game.Menu);
			// The first BuyProp1 adds one prop and leaves gold at 700, while the second costs 300.
			game.Type("click Level0_0", "click LevelStartButton", "click StartButton", "wait 0.2", "click BuyProp1", "wait 0.1");
			Assert.Equal(1, CommonUtil.GetDataInt("Prop1Count", 0));
			Assert.Equal(700, CommonUtil.GetDataInt("GoldCount", 500));
			game.Type("click BuyProp1", "wait 0.1");
			Assert.Equal(2, CommonUtil.GetDataInt("Prop1Count", 0));
			Assert.Equal(400, CommonUtil.GetDataInt("GoldCount", 500));
			// BuyProp0 draws a bonus: RandomPropIndex leaves its -1 default and the info label
			// gets text.
			game.Type("click BuyProp0", "wait 0.2");
			Assert.NotEqual(-1, CommonUtil.GetDataInt("RandomPropIndex", -1));
			Assert.NotEmpty(game.Value("RandomProp/infoLabel"));
			// By the fourth BuyProp5 click the diamonds fall short and the shortfall dialog shows.
			game.Type("click BuyProp5", "wait 0.1", "click BuyProp5", "wait 0.1", "click BuyProp5", "wait 0.1", "click BuyProp5", "wait 0.1");
			Assert.Equal("dialogs: DiamondDeficiency", game.Dialogs);
		}
	}

	[Fact]
	public void WeaponIsSelectedAndBoughtInTheWeaponMenu()
	{
		using (Scene game = Garage())
		{
			game.Type("click StartButton", "click Level0_0", "click LevelStartButton", "click StartButton", "wait 0.2", "click WeaponButton");
			Assert.Equal("menu: WEAPON", game.Menu);
			// Weapon1 is the Bat. Buying it adds three and takes 300 gold, and the selected weapon
			// becomes index 1.
			game.Type("click Weapon1Button", "wait 0.1");
			Assert.Equal("Bat", game.Value("WEAPON/WeaponName"));
			game.Type("click BuyWeaponButton", "wait 0.1");
			Assert.Equal(3, CommonUtil.GetDataInt("Weapon1Count", 0));
			Assert.Equal(400, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal("3", game.Value("WEAPON/WeaponCount"));
			Assert.Equal(1, GameData.selectedWeapon.weaponIndex);
		}
	}
}

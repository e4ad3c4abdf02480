/*
 * These xUnit tests check the game's bundle ("spree") offers by driving a Scene with scripted
 * commands and then reading widget values, the open-dialog list and saved prefs. Free bundles are
 * granted as soon as they are bought. Bundles paid with diamonds are refused when diamonds run
 * short. Money bundles go through billing and fail unless paid. Tests built with Scene(false)
 * first sit through the login flow (wait, then ReceiveRewardButton) so that the login pop-ups and
 * the welcome bundle appear.
 */
using System.Linq;
using Xunit;

public class SpreeTests
{
	[Fact]
	public void LoginShowsTheFreeBundleWhichIsGrantedAtOnce()
	{
		using (Scene game = new Scene(false))
		{
			// The welcome bundle only opens after the login reward has been collected and a
			// further second of waiting has passed.
			game.Type("wait 2", "click ReceiveRewardButton", "wait 1");
			Assert.EndsWith("DynamicSpree", game.Dialogs);
			Assert.Equal("Welcome pack", game.Value("SpreeLayout/labSpreeName"));
			// The ad, notice and event pop-ups sit above the bundle, so they must be closed before
			// its buy button can be reached.
			game.Type("click ClosePopAds", "click CloseNoticeInfo", "click CloseEventCenter", "click BuySpreeButton", "wait 0.2");
			Assert.Equal("dialogs: SpreeSuccess", game.Dialogs);
			// Gold starts at 700 in a Scene and the welcome pack adds 1000, so 1700 is expected;
			// the 500 default applies only when the key is absent.
			Assert.Equal(700 + 1000, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal(1, CommonUtil.GetDataInt("Prop2Count", 0));
			// Spree5 is the saved flag recording that this free bundle was granted.
			Assert.True(CommonUtil.GetDataBool("Spree5", false));
		}
	}

	[Fact]
	public void StoreListsTheBundlesAndADiamondBundleShortOfDiamondsGrantsNothing()
	{
		using (Scene game = new Scene())
		{
			game.Type("click StoreButton", "wait 0.2");
			game.CloseAll();
			game.Type("click ShowSpreeButton");
			// The split is capped at two parts, so each line breaks only at the first ": " and the
			// label text after the widget path is kept whole.
			string[] names = game.Show().Where(l => l.Contains("DynamicSpreeItem/labSpreeName")).Select(l => l.Split(new[] { ": " }, 2, System.StringSplitOptions.None)[1]).ToArray();
			Assert.Equal(new[] { "Diamond pack", "Motor pack", "Season pack" }, names);
			// With the starting 20 diamonds this diamond bundle opens DiamondDeficiency, while
			// gold stays at 700 and Spree2 stays unset.
			game.Type("click SpreeBuyButton#1", "wait 0.2");
			Assert.Equal("dialogs: DiamondDeficiency", game.Dialogs);
			Assert.Equal(700, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.False(CommonUtil.GetDataBool("Spree2", false));
		}
	}

	[Fact]
	public void MoneyBundleAndMonthCardGoToBillingAndFailUnpaid()
	{
		using (Scene game = new Scene())
		{
			game.Type("click BigSpreeButton", "click BigSpreeShow/BigSpreeButton", "wait 0.1");
			Assert.Equal("Motor pack", game.Value("SpreeLayout/labSpreeName"));
			game.Type("click BuySpreeButton");
			// The dialog list runs newest first, so BuyWait sits above both bundle dialogs until
			// billing answers.
			Assert.Equal("dialogs: BuyWait, DynamicSpree, BigSpree", game.Dialogs);
			game.Type("wait 0.5");
			Assert.Equal("dialogs: BuyFail, DynamicSpree, BigSpree", game.Dialogs);
			// The default is true, so the assert passes both when the key is missing and when it
			// was saved as still locked.
			Assert.True(CommonUtil.GetDataBool("Motor5Lock", true));
			game.CloseAll();
			game.Type("click MonthSpreeButton");
			Assert.Equal("Month card", game.Value("SpreeLayout/labSpreeName"));
			game.Type("click BuySpreeButton", "wait 0.5");
			Assert.Equal("dialogs: BuyFail, DynamicSpree", game.Dialogs);
			game.CloseAll();
			// The flag is static, so it also applies to any later purchase in this Scene; with it
			// cleared, the buy stops at NoConnection without a BuyWait.
			AndroidJavaClass.networkConnected = false;
			game.Type("click MonthSpreeButton", "click BuySpreeButton");
			Assert.Equal("dialogs: NoConnection, DynamicSpree", game.Dialogs);
		}
	}

	[Fact]
	public void SpreeAdOpensItsBundleAndEventGoalIsClaimedWhenDone()
	{
		using (Scene game = new Scene(false))
		{
			game.Type("wait 2", "click ReceiveRewardButton", "wait 1");
			Assert.Equal("texture spree.png", game.Value("PopAds/AdImage"));
			// Clicking the ad opens the bundle the ad points to.
			game.Type("click AdImage", "wait 0.1");
			Assert.Equal("Diamond pack", game.Value("SpreeLayout/labSpreeName"));
			game.Type("click CloseDynamicSpree", "click ClosePopAds", "click CloseNoticeInfo");
			Assert.StartsWith("dialogs: EventCenter", game.Dialogs);
			// Opening the diamond bundle from the ad is enough to finish this event goal, so its
			// progress reads 1/1.
			Assert.Equal("1/1", game.Value("EventContentItem01/labProgress"));
			game.Type("click EventContentItem01/ReceiveButton", "wait 0.1");
			// Claiming the goal adds 500 gold to the 700 start and gives one Prop6.
			Assert.Equal(700 + 500, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal(1, CommonUtil.GetDataInt("Prop6Count", 0));
			Assert.Equal("(disabled)", game.Value("EventContentItem01/ReceiveButton"));
			// Both receive buttons end up disabled: the first because it was just claimed, the
			// second because its goal is not yet met.
			Assert.Equal("(disabled)", game.Value("EventContentItem02/ReceiveButton"));
		}
	}

	[Fact]
	public void MonthCardPriceBundleRowsAndEventProgressShowTheCurrentValues()
	{
		using (Scene game = new Scene())
		{
			game.Type("click BigSpreeButton", "click BigSpreeShow/BigSpreeButton", "wait 0.1");
			Assert.True(game.Shows("goMotorInfo/labMotorName"));
			game.CloseAll();
			game.Type("click MonthSpreeButton");
			// The price carries colour tags around the currency sign.
			Assert.Equal("[ffff00]$[-] 2.99", game.Value("SpreeLayout/labCost"));
			Assert.Equal("x300", game.Value("SpreeLayout/Content0/Count"));
			// The month card has a single content row and no motor panel, unlike the motor pack,
			// which shows goMotorInfo.
			Assert.False(game.Shows("SpreeLayout/Content1/Count"));
			Assert.False(game.Shows("goMotorInfo/labMotorName"));
			game.CloseAll();
			// The exchange code and the garage upgrades that follow build up the progress that
			// event item 02 tracks, so it reaches 1200/1000.
			game.Type("click ExchangeButton", "type exchangeCode RIDE2026", "click ExchangeOKButton", "wait 1");
			game.CloseAll();
			game.Type("click MainGarageButton", "wait 0.5", "click UpdateMotorButton", "click UpdateEngineButton", "click UpdateTireButton", "click UpdateNitrogenButton",
				"wait 0.5", "click UpdateGarageButton", "click BackButton", "click EventCenterButton", "wait 0.2");
			Assert.Equal("1200/1000", game.Value("EventContentItem02/labProgress"));
		}
	}

	[Fact]
	public void ClosingTheFreeBundleOfAShowPointShowsItsSecondTier()
	{
		using (Scene game = new Scene(false))
		{
			game.Type("wait 2", "click ReceiveRewardButton", "wait 1", "click ClosePopAds", "click CloseNoticeInfo", "click CloseEventCenter");
			Assert.Equal("Welcome pack", game.Value("SpreeLayout/labSpreeName"));
			// Closing the welcome pack does not leave the screen bare; the same show point opens
			// its next offer.
			game.Type("click CloseDynamicSpree");
			Assert.Equal("dialogs: DynamicSpree", game.Dialogs);
			Assert.Equal("First recharge pack", game.Value("SpreeLayout/labSpreeName"));
		}
	}
}

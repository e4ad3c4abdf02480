/*
 * Drives whole game sessions through Scene scripts to check the competition screens. It covers the
 * summary and details menus, racing a competition to its END_COMP board, the share bonus and
 * claiming a finished competition's reward. It also covers the gift-code and prize-contact dialogs
 * and the competition pop-up ad. Summary and Bound build the starting states, and Race plays one
 * competition to its end. Each test owns its Scene in a using block and reads results from menu
 * and dialog names, label values and the saved data that CommonUtil reads.
 */
using System.Linq;
using Xunit;

public class CompetitionTests
{
	/// <summary>A player with an email account, and so a nickname, in the competition summary.</summary>
	private static Scene Summary()
	{
		Scene game = Bound();
		// Dialogs are closed first, so the competition button is clicked on a bare main menu.
		game.CloseAll();
		game.Type("click CompetitionButton", "wait 0.5");
		return game;
	}

	private static Scene Bound()
	{
		Scene game = new Scene();
		// Binding an email address is what lets the competition button skip the nickname prompt
		// that a guest gets, as the first test checks.
		game.Bind("eve@example.com");
		return game;
	}

	private static void Race(Scene game, string competition)
	{
		// Opens the given entry, starts it through the prop menu and allows five seconds of
		// loading before the race runs.
		game.Type("click " + competition, "wait 0.2", "click CompetitionStartButton", "click PropStartButton", "wait 5");
		// Polls one second at a time for END_COMP and gives up after 150 seconds, so a race that
		// never ends fails on the caller's assertions rather than hanging.
		for (int i = 0; i < 150 && game.Menu != "menu: END_COMP"; i++) game.Type("wait 1");
		game.CloseAll();
	}

	[Fact]
	public void GuestIsAskedForANicknameAndAPlayerWithOneSeesTheCompetitions()
	{
		using (Scene guest = new Scene())
		{
			guest.Type("click CompetitionButton", "wait 0.5");
			// A guest has no nickname, so the button raises the nickname editor instead of the
			// summary.
			Assert.Equal("dialogs: EditUserNickname", guest.Dialogs);
		}
		using (Scene game = Summary())
		{
			Assert.Equal("menu: COMPETITIONSUMMARY", game.Menu);
			// Three competitions count as new until viewed, so opening Classic Cup and backing out
			// drops the count to 2.
			Assert.Equal("3", game.Value("labNewCount"));
			Assert.Equal("Classic Cup", game.Value("Competition1/labName"));
			game.Type("click Competition1", "wait 0.2");
			Assert.Equal("menu: COMPETITIONDETAILS", game.Menu);
			// The details name carries three leading spaces as displayed, unlike the summary
			// label.
			Assert.Equal("   Classic Cup", game.Value("competitionName"));
			Assert.Equal("No rank yet", game.Value("CompetitionDetailLeftPartController/myRank"));
			// Opening the details also selects the competition's level, so a start from here races
			// the classic competition.
			Assert.Equal(LevelType.CompetitionClassic, GameData.selectedLevel.levelType);
			game.Type("click BackButton", "wait 0.2");
			Assert.Equal("2", game.Value("labNewCount"));
			// Sprint Hour ends, and the info request after the newer competition is announced fails.
			game.Type("key escape", "wait 200", "click CompetitionButton");
			// The connection is down only across the zero-length wait, so that one request fails
			// and the Timeout dialog is shown once it is back.
			AndroidJavaClass.networkConnected = false;
			game.Type("wait 0");
			AndroidJavaClass.networkConnected = true;
			game.Type("wait 0.1");
			Assert.Equal("dialogs: Timeout", game.Dialogs);
			game.CloseAll();
			// With the network restored, a second visit to the summary shows Sprint Hour with no
			// time left.
			game.Type("click CompetitionButton", "wait 0.5");
			Assert.Equal("Sprint Hour", game.Value("Competition2/labName"));
			Assert.Equal("0 min", game.Value("Competition2/labTime"));
		}
	}

	[Fact]
	public void RaceResultIsPostedAndTheLeaderboardMarksThePlayer()
	{
		using (Scene game = Summary())
		{
			Race(game, "Competition0");
			Assert.Equal("menu: END_COMP", game.Menu);
			// The rank is read from the level data after the race, so the leaderboard is checked
			// against whatever place the race produced.
			int rank = GameData.selectedLevel.playerRank;
			game.Type("click EndCompBackButton", "click CompetitionButton", "wait 0.5", "click Competition0", "wait 0.2", "click ShowCompetitionListButton", "wait 0.2");
			Assert.Equal("Rank " + rank, game.Value("CompetitionRank/CompetitionListController/myRank"));
			// Three name rows, one of them the bound account's nickname, show that the posted
			// result has joined the board.
			Assert.Equal(3, game.Show().Count(l => l.Contains("CompetitionListItem/labName")));
			Assert.Contains("CompetitionListItem/labName: eve", string.Join("\n", game.Show()));
		}
	}

	[Fact]
	public void ShareDoublesTheCoinsOfACompetitionRace()
	{
		using (Scene game = Summary())
		{
			Race(game, "Competition0");
			game.Type("wait 2");
			// The balance is sampled after the end board settles. Sharing must add exactly the
			// race's coin count to it and double the coin label: for example, 120 coins then read
			// as 240.
			int gold = CommonUtil.GetDataInt("GoldCount", 500);
			int coins = int.Parse(game.Value("EndCompInfo/coinCountLabel"));
			game.Type("click EndCompShareButton", "wait 2");
			Assert.Equal(gold + coins, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal((coins * 2).ToString(), game.Value("EndCompInfo/coinCountLabel"));
		}
	}

	[Fact]
	public void FinishedCompetitionRewardIsClaimedOnce()
	{
		using (Scene game = Summary())
		{
			// Competition2 is the Sprint Hour entry that the first test sees ending, and racing it
			// gives the player a result to be rewarded for.
			Race(game, "Competition2");
			// The 200-second wait lets Sprint Hour finish, yet its reward row stays hidden until
			// GetRewardButton opens the reward list.
			game.Type("click EndCompBackButton", "click CompetitionButton", "wait 0.5", "wait 200");
			Assert.False(game.Shows("CompetitionReward0/competitionName"));
			game.Type("click GetRewardButton", "wait 0.5");
			int gold = CommonUtil.GetDataInt("GoldCount", 500);
			Assert.Equal("Sprint Hour", game.Value("CompetitionReward0/competitionName"));
			Assert.Equal("Claim", game.Value("CompetitionReward0/Label"));
			Assert.False(game.Shows("CompetitionReward0/haveGet"));
			game.Type("click CompetitionReward0", "wait 0.2");
			Assert.Equal("dialogs: GetReward", game.Dialogs);
			// A claim adds 300 gold and sets the Comp3Reward flag.
			Assert.Equal(gold + 300, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.True(CommonUtil.GetDataBool("Comp3Reward", false));
			game.CloseAll();
			// A second click on the same row must leave gold at the first claim's total, and the
			// row swaps its Claim label for Claimed.
			game.Type("click CompetitionReward0", "wait 0.2");
			Assert.Equal(gold + 300, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.False(game.Shows("CompetitionReward0/Label"));
			Assert.Equal("Claimed", game.Value("CompetitionReward0/haveGet"));
		}
	}

	[Fact]
	public void ScreensHideWhatTheirCodeHidesAndTheLotteryOpensOnATab()
	{
		using (Scene game = Bound())
		{
			game.CloseAll();
			// The lottery opens on the diamond tab, with its single-draw button showing.
			game.Type("click LotteryButton");
			Assert.Equal("on", game.Value("DiamondLotteryTab"));
			Assert.True(game.Shows("DiamondLotteryOneButton/Label"));
			// Crediting 450 coins directly gives enough progress to claim the daily row and three
			// tiers of the first mission.
			MissionDataCollector.CollectCoinGet(450);
			game.Type("key escape", "click MissionButton", "click DailyMissionRow0Receive");
			for (int tier = 0; tier < 3; tier++) game.Type("click MissionRow0Receive", "wait 1.5");
			Assert.False(game.Shows("DailyMissionRow0/progressSlider/progressLabel"));
			game.Type("key escape");
			// With nothing left to claim, the main menu's mission button shows no count label, and
			// a restart reads the claimed state back from saved data.
			Assert.DoesNotContain(game.Show(), l => l.Contains("/MissionButton/") && l.Contains("countLabel: "));
			game.Restart().Type("wait 2");
			game.CloseAll();
			game.Type("click MissionButton");
			Assert.Equal("Claimed", game.Value("MissionRow0Receive/Label"));
			// Holding the brake for the whole race keeps the player out of the top three, which is
			// the case where the end board hides the share button.
			game.Type("key escape", "click CompetitionButton", "wait 0.5", "click Competition1", "wait 0.2", "click CompetitionStartButton", "click PropStartButton", "wait 5", "press BrakeButton");
			for (int i = 0; i < 200 && game.Menu != "menu: END_COMP"; i++) game.Type("wait 1");
			game.Type("release BrakeButton", "wait 2");
			game.CloseAll();
			Assert.True(GameData.selectedLevel.OverRank > 3);
			Assert.False(game.Shows("EndCompShareButton/Label"));
			// Changing room in a knockout lobby must list every nickname under a Ready row.
			game.Type("click EndCompBackButton", "click MuityplayerButton", "wait 1.5", "click KnockoutModeButton", "click StartButton", "wait 3.5", "click ChangeRoomButton", "wait 0.1");
			Assert.All(game.Show().Where(l => l.Contains("/Nickname: ")), l => Assert.Contains("/Ready/Nickname: ", l));
		}
	}

	[Fact]
	public void GiftCodeGrantsItsRewardsOnlyWhenValid()
	{
		using (Scene game = new Scene())
		{
			// An unknown code and an expired code each show their own error and leave untouched
			// the 700 gold that a fresh Scene holds.
			game.Type("click ExchangeButton", "type exchangeCode NOPE", "click ExchangeOKButton", "wait 0.2");
			Assert.Equal("This gift code is not valid.", game.Value("ExchangeInput/ExchangeOKButton/labError"));
			game.Type("type exchangeCode SUMMER2025", "click ExchangeOKButton", "wait 0.2");
			Assert.Equal("This gift code has expired.", game.Value("ExchangeInput/ExchangeOKButton/labError"));
			Assert.Equal(700, CommonUtil.GetDataInt("GoldCount", 500));
			// A valid code adds 500 gold, 20 diamonds and one Prop1: gold goes from 700 to 1200,
			// diamonds from 20 to 40 and Prop1 from 0 to 1.
			game.Type("type exchangeCode RIDE2026", "click ExchangeOKButton", "wait 0.2");
			Assert.Equal("dialogs: ExchangeReward", game.Dialogs);
			Assert.Equal(1200, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal(40, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.Equal(1, CommonUtil.GetDataInt("Prop1Count", 0));
		}
	}

	[Fact]
	public void PrizeContactIsCheckedThenSent()
	{
		using (Scene game = Summary())
		{
			// The contact dialog is filled from the bound account, with its nickname in the name
			// field.
			game.Type("click PrizeContactButton", "wait 0.2");
			Assert.Equal("dialogs: ExchangeCompetitionReward", game.Dialogs);
			Assert.Equal("[eve]", game.Value("ContactOKButton/inpNickName"));
			Assert.Equal("Enter your phone number, QQ number and address to receive your prize.", game.Value("ContactOKButton/labTipInfo"));
			// Each click checks the phone, then the next number, then the address, and shows only
			// the first failure, so each step corrects one field and meets the next message.
			game.Type("type inpTelNum 12345", "click ContactOKButton");
			Assert.Equal("Please enter a valid phone number.", game.Value("ContactOKButton/labTipInfo"));
			game.Type("type inpTelNum 010-12345678", "type inpQQ 12", "click ContactOKButton");
			Assert.Equal("Please enter a valid QQ number.", game.Value("ContactOKButton/labTipInfo"));
			game.Type("type inpQQ 123456", "type inpAddress Main", "click ContactOKButton");
			Assert.Equal("Please enter your address.", game.Value("ContactOKButton/labTipInfo"));
			game.Type("type inpAddress 12MainStreetRiverTown", "click ContactOKButton", "wait 0.2");
			// When every field passes the dialog closes, and reopening it shows the phone number
			// kept from the send.
			Assert.Equal("dialogs: none", game.Dialogs);
			game.Type("click PrizeContactButton", "wait 0.2");
			Assert.Equal("[010-12345678]", game.Value("ContactOKButton/inpTelNum"));
		}
	}

	[Fact]
	public void CompetitionAdOpensItsDetails()
	{
		using (Scene game = Bound())
		{
			// A bound player sees the competition pop-up ad at start, and its image leads straight
			// to the Classic Cup details.
			Assert.Equal("texture competition.png", game.Value("PopAds/AdImage"));
			game.Type("click AdImage", "wait 1");
			Assert.Equal("menu: COMPETITIONDETAILS", game.Menu);
			Assert.Equal("Classic Cup", game.Value("CompetitionDitailsController/labName"));
		}
	}
}

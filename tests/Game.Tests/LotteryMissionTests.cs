/*
 * Checks lottery draws, mission claims and the sound and tip settings through Scene scripts,
 * reading the LotteryController award list, SoundManager's music source and saved flags.
 */
using Xunit;

public class LotteryMissionTests
{
	[Fact]
	public void DrawTakesThePriceGrantsTheAwardsOrOffersAPackWhenShort()
	{
		using (Scene game = new Scene())
		{
			// One gold draw is affordable and yields exactly one award. A ten-draw is not
			// affordable, so it raises the gold shortfall dialog and leaves the award list empty.
			game.Type("click LotteryButton", "click ShowGoldLotteryButton", "click GoldLotteryOneButton", "wait 1");
			Assert.Equal("dialogs: LotteryAward", game.Dialogs);
			Assert.Single(UI.LotteryController.instance.lotteryAwardDatas);
			Assert.True(game.Shows("LotteryAwardData/Label"));
			game.Type("click LotteryCancelButton", "click GoldLotteryTenButton", "wait 0.2");
			Assert.Equal("dialogs: GoldDeficiencyByMoney", game.Dialogs);
			Assert.Empty(UI.LotteryController.instance.lotteryAwardDatas);
		}
	}

	[Fact]
	public void MissionRewardIsClaimedWhenItsCountIsReachedAndTheNextTierShows()
	{
		using (Scene game = new Scene())
		{
			game.Type("click MissionButton", "wait 0.2");
			Assert.Equal("0/50", game.Value("MissionRow0/progressSlider/progressLabel"));
			game.Type("key escape");
			// Collecting 60 coins passes the first tier's 50, and reopening the mission menu
			// refreshes the row to Claim.
			MissionDataCollector.CollectCoinGet(60);
			game.Type("click UserCenterButton", "key escape", "click MissionButton", "wait 0.2");
			Assert.Equal("Claim", game.Value("MissionRow0Receive/Label"));
			game.Type("click MissionRow0Receive", "wait 1.5");
			// The claim pays 500 gold and moves to tier 1, whose target of 200 already counts the
			// 60 coins.
			Assert.Equal(700 + 500, CommonUtil.GetDataInt("GoldCount", 500));
			Assert.Equal(1, CommonUtil.GetDataInt("Mission0Level", 0));
			Assert.Equal("60/200", game.Value("MissionRow0/progressSlider/progressLabel"));
		}
	}

	[Fact]
	public void MusicSetOffStaysSilentAtTheNextStartAndAfterANewLogin()
	{
		using (Scene game = new Scene())
		{
			game.Type("click UserCenterButton", "click MusicToggle");
			// Music switched off stays off after a restart and after a fresh guest login.
			game.Restart().Type("wait 2");
			Assert.False(SoundManager.instance.musicSource.isPlaying);
			game.CloseAll();
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1", "click QuickLoginButton", "wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.False(SoundManager.instance.musicSource.isPlaying);
			game.CloseAll();
			game.Type("click UserCenterButton", "click MusicToggle");
			Assert.True(SoundManager.instance.musicSource.isPlaying);
		}
	}

	[Fact]
	public void SettingsAreSavedAndTheBackKeyReturns()
	{
		using (Scene game = new Scene())
		{
			game.Type("click UserCenterButton", "click MusicToggle");
			Assert.True(CommonUtil.GetDataBool("isMusicPaused", false));
			Assert.False(SoundManager.instance.musicSource.isPlaying);
			game.Type("click EffectToggle");
			Assert.True(CommonUtil.GetDataBool("isEffectPaused", false));
			game.Type("key escape");
			Assert.Equal("menu: MAIN", game.Menu);
			// The update tip shows on the main menu until its button saves isUpdateTipSee as
			// false.
			Assert.True(game.Shows("UpdateTip/UpdateTipText"));
			game.Type("click UpdateTipNoSeeButton");
			Assert.False(CommonUtil.GetDataBool("isUpdateTipSee", true));
			Assert.False(game.Shows("UpdateTip/UpdateTipText"));
			game.Type("key escape");
			// Escape on the main menu with nothing open raises the Exit dialog.
			Assert.Equal("dialogs: Exit", game.Dialogs);
		}
	}
}

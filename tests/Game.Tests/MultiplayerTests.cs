/*
 * Checks the knockout mode from lobby to rank screen, and the leaderboards dialog. Lobby binds an
 * email account, so the player has a nickname, and opens the multiplayer menu. Rows on screen are
 * read from Show, whose lines are a path followed by its text.
 */
using System.Linq;
using Xunit;

public class MultiplayerTests
{
	private static Scene Lobby()
	{
		Scene game = new Scene();
		game.Bind("fay@example.com");
		game.CloseAll();
		game.Type("click MuityplayerButton", "wait 1.5");
		return game;
	}

	[Fact]
	public void KnockoutIsMatchedRacedAndRankedWithTheRewardsOfTheRank()
	{
		using (Scene game = Lobby())
		{
			Assert.Equal("menu: MUILTY_PLAYER", game.Menu);
			Assert.Matches("^Online: \\d+ players$", game.Value("MuiltyplayerBoard/NowPlayerCount"));
			game.Type("click KnockoutModeButton");
			Assert.Equal("menu: GARAGE", game.Menu);
			Assert.Equal(LevelType.MultiplayerKnockout, GameData.selectedLevel.levelType);
			game.Type("click StartButton", "wait 0.2");
			Assert.Equal("menu: MATCH_PALYER", game.Menu);
			// The player's own nickname must appear on exactly one row.
			Assert.Equal("fay", game.Show().Where(l => l.EndsWith("/Nickname: fay")).Select(l => "fay").Single());
			// Waits up to 60 seconds for the race to end on the rank menu.
			for (int i = 0; i < 60 && game.Menu != "menu: MUITYPLAY_RANK"; i++) game.Type("wait 1");
			Assert.Equal("menu: MUITYPLAY_RANK", game.Menu);
			Assert.Equal(8, game.Show().Count(l => l.Contains("/RecordTime: ")));
			// The first MuityplayerInfos entry gives the player's rank. The row for that rank must
			// carry the nickname, and the first reward count must match GetRewardList for that
			// rank.
			int rank = GameData.MuityplayerInfos[0].Rank;
			Assert.Equal("fay", game.Value("Rank" + rank + "/Nickname"));
			Assert.Equal("x" + UI.MuiltyplayerController.instance.GetRewardList(LevelType.MultiplayerKnockout, rank)[0].count, game.Value("RankReward0/Count"));
			game.Type("click RecordButton");
			Assert.Equal("menu: MUITYPLAY_RECORD", game.Menu);
		}
	}

	[Fact]
	public void LeaderboardsListTheBoardsWithThePlayersOwnRowOrSayOffline()
	{
		using (Scene game = new Scene())
		{
			game.Type("click RankButton", "wait 0.2");
			Assert.Equal("dialogs: Rank", game.Dialogs);
			// Each title line's first word is its path, so the remaining words, rejoined with
			// spaces, are the title.
			Assert.Equal(new[] { "Diamonds", "Sprint Hour" }, game.Show().Where(l => l.Contains("RankTitle/labTitle")).Select(l => l.Split(' ').Skip(1).Aggregate((a, b) => a + " " + b)).ToArray());
			Assert.Equal("20", game.Value("MyDiamondRank/labCount"));
			// Nine nickname rows, counting the player's own row.
			Assert.Equal(9, game.Show().Count(l => l.Contains("RankDiamondItem/labNickname") || l.Contains("MyDiamondRank/labNickname")));
			game.CloseAll();
			// When offline, the rank button raises NoConnection.
			AndroidJavaClass.networkConnected = false;
			game.Type("click RankButton", "wait 0.2");
			Assert.Equal("dialogs: NoConnection", game.Dialogs);
		}
	}
}

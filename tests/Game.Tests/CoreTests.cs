/*
 * Checks three things: balances persist in PlayerPrefs.json under hashed keys and survive a
 * restart, a store trade reaches GameServer's rank list, and dialogs stack while menus unwind on
 * the back key.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

public class CoreTests
{
	[Fact]
	public void BalancesAreSavedEncryptedAndReloadedOnTheNextStart()
	{
		using (Scene game = new Scene())
		{
			game.Type("click StoreButton", "wait 0.2");
			game.CloseAll();
			// BuyGoldButton0 trades 10 of the 20 diamonds for gold, raising 700 to 1500, and the
			// restart must show both balances again.
			game.Type("click ShowGoldButton", "click BuyGoldButton0", "wait 0.1");
			string prefs = File.ReadAllText(Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.json"));
			Assert.DoesNotContain("GoldCount", prefs);
			// The key is stored as its GetMd5_16 digest and never as plain text.
			Assert.Contains(StringEncryption.GetMd5_16("GoldCount"), prefs);
			game.Restart().Type("wait 2");
			Assert.Equal("1500", game.Value("MAIN/TopBoard/Gold/GoldCount"));
			Assert.Equal("10", game.Value("MAIN/TopBoard/Diamond/DiamondCount"));
		}
	}

	[Fact]
	public void TradeReachesTheServerWhoseBoardShowsTheNewBalance()
	{
		using (Scene game = new Scene())
		{
			game.Type("click StoreButton", "wait 0.2");
			game.CloseAll();
			game.Type("click ShowGoldButton", "click BuyGoldButton0", "wait 0.1");
			// The rank list is fetched straight from GameServer for the current username, and the
			// value read from its first entry must equal the 10 diamonds left after the trade.
			JObject ranks = JObject.Parse(GameServer.Post("GetRankList", "{\"username\":\"" + UserAllInfo.allInfo.username + "\"}"));
			Assert.Equal(10, (int)ranks["ranks"]["1"]["user"]["t"]);
		}
	}

	[Fact]
	public void DialogsStackAndMenusGoBackTheWayTheyCame()
	{
		using (Scene game = new Scene())
		{
			game.Type("click ExchangeButton", "click RankButton", "wait 0.2");
			// Dialogs are listed newest first: Rank was opened over ExchangeInput.
			Assert.Equal("dialogs: Rank, ExchangeInput", game.Dialogs);
			game.Type("click CloseRank");
			Assert.Equal("dialogs: ExchangeInput", game.Dialogs);
			Assert.True(GameData.isShowDialog);
			game.Type("key escape");
			Assert.Equal("menu: MAIN", game.Menu);
			game.Type("click CloseExchangeInput");
			Assert.False(GameData.isShowDialog);
			game.Type("click PlayButton", "click Level0_0", "click LevelStartButton");
			Assert.Equal("menu: GARAGE", game.Menu);
			// Each escape goes back one menu, from GARAGE to LEVEL_INFO and then on to MAIN.
			game.Type("key escape");
			Assert.Equal("menu: LEVEL_INFO", game.Menu);
			game.Type("key escape", "key escape");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}
}

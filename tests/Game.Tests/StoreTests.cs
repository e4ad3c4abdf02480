/*
 * These tests check the store: the tab switching, diamond buys that go through billing, trading
 * diamonds for gold, the deficiency offer shown when diamonds run short, switching the price
 * currency, and the month card being bought only once. AndroidJavaClass.PayNextOrder makes the
 * next billing order succeed, so without it a money purchase ends in BuyFail. Each Scene starts
 * with 700 gold and 20 diamonds.
 */
using System.Linq;
using Xunit;

public class StoreTests
{
	/// <summary>
	/// Opens the store and closes every pop-up, so each test starts on the diamond tab with no
	/// dialogs open.
	/// </summary>
	private static Scene Store()
	{
		Scene game = new Scene();
		game.Type("click StoreButton", "wait 0.5");
		game.CloseAll();
		return game;
	}

	[Fact]
	public void StoreOpensOnEachTab()
	{
		using (Scene game = Store())
		{
			Assert.Equal("menu: STORE", game.Menu);
			Assert.Equal("on", game.Value("STORE/DiamondTab"));
			Assert.Equal("x60", game.Value("BuyDiamond0/buyCountLabel"));
			game.Type("click ShowGoldButton");
			Assert.Equal("on", game.Value("STORE/GoldTab"));
			Assert.Equal("off", game.Value("STORE/DiamondTab"));
			game.Type("click ShowGoldByMoneyButton");
			Assert.Equal("on", game.Value("STORE/GoldByMoneyTab"));
			game.Type("click ShowSpreeButton");
			Assert.Equal("on", game.Value("STORE/SpreeTab"));
			Assert.Equal("700", game.Value("STORE/TopBoard/Gold/GoldCount"));
			game.Type("click ShowDiamondButton");
			// The free-diamond button is not shown once the store is back on the diamond tab.
			Assert.False(game.Shows("GetFreeDiamondButton/Label"));
		}
	}

	[Fact]
	public void DiamondsForMoneyFailUnpaidAndArriveWhenPaid()
	{
		using (Scene game = Store())
		{
			game.Type("click BuyDiamond0");
			Assert.Equal("dialogs: BuyWait", game.Dialogs);
			// Billing answers after a delay, so BuyWait stays open until the wait has passed.
			game.Type("wait 0.5");
			Assert.Equal("dialogs: BuyFail", game.Dialogs);
			Assert.Equal(20, CommonUtil.GetDataInt("DiamondCount", 20));
			game.CloseAll();
			AndroidJavaClass.PayNextOrder();
			game.Type("click BuyDiamond0", "wait 0.5");
			Assert.Equal("dialogs: BuySuccess", game.Dialogs);
			// Once the order is paid, the 60 diamonds from BuyDiamond0 are added to the starting
			// 20, giving 80.
			Assert.Equal(80, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.True(CommonUtil.GetDataBool("hasRechargeDiamond", false));
			// The order id is taken from the last word of the most recent CurrencySuccess
			// analytics event, then looked up on the server.
			string order = TalkingDataAnalytics.Events.Last(e => e.StartsWith("CurrencySuccess")).Split(' ').Last();
			Assert.Contains("10000", GameServer.Post("QueryOrder", "{\"orderId\":\"" + order + "\"}"));
		}
	}

	[Fact]
	public void TradeTakesDiamondsForGoldOrOffersAPackWhenShort()
	{
		using (Scene game = Store())
		{
			game.Type("click ShowGoldButton", "click BuyGoldButton0", "wait 0.1");
			// This trade costs 10 of the 20 diamonds and raises gold to 1500.
			Assert.Equal(10, CommonUtil.GetDataInt("DiamondCount", 20));
			Assert.Equal(1500, CommonUtil.GetDataInt("GoldCount", 500));
			game.Type("click BuyGoldButton1", "wait 0.1");
			Assert.Equal("dialogs: DiamondDeficiency", game.Dialogs);
			Assert.Equal(10, CommonUtil.GetDataInt("DiamondCount", 20));
			// With 10 diamonds left, the offer starts at the 680 pack; Right steps up to 1280, and
			// Left twice steps down to 300.
			Assert.Equal("680", game.Value("DiamondDeficiency/labCount"));
			game.Type("click DeficiencyRight");
			Assert.Equal("1280", game.Value("DiamondDeficiency/labCount"));
			game.Type("click DeficiencyLeft", "click DeficiencyLeft");
			Assert.Equal("300", game.Value("DiamondDeficiency/labCount"));
		}
	}

	[Fact]
	public void PurchaseShortOfDiamondsIsConfirmedOnceTheyArrive()
	{
		using (Scene game = Store())
		{
			game.Type("click ShowGoldButton", "click BuyGoldButton1", "wait 0.1");
			AndroidJavaClass.PayNextOrder();
			game.Type("click DeficiencyBuyDiamond", "wait 0.5");
			Assert.StartsWith("dialogs: BuySuccess, Confirm", game.Dialogs);
			// The pending trade is kept through the diamond purchase and is offered again once 680
			// diamonds have arrived.
			Assert.Equal("Now you have enough diamonds. Trade for 4400 gold?", game.Value("Confirm/ConfirmInfo"));
			game.Type("click CloseBuySuccess", "click ConfirmOK", "wait 0.1");
			Assert.Equal(700 + 4400, CommonUtil.GetDataInt("GoldCount", 500));
			// 20 starting diamonds plus the 680 bought, minus 50 spent on the 4400-gold trade,
			// leaves 650.
			Assert.Equal(20 + 680 - 50, CommonUtil.GetDataInt("DiamondCount", 20));
		}
	}

	[Fact]
	public void PayWayRedrawsThePricesOnceItsChoiceIsOpen()
	{
		using (Scene game = Store())
		{
			// PayWay1 stays hidden until a paid purchase and a season unlock have happened.
			Assert.False(game.Shows("STORE/PayWay1"));
			AndroidJavaClass.PayNextOrder();
			game.Type("click BuyDiamond1", "wait 0.5");
			game.CloseAll();
			game.Type("key escape", "click PlayButton", "click NextSeasonButton", "click UnLockSeasonButton", "wait 0.1");
			Assert.False(CommonUtil.GetDataBool("Season1Level0Lock", true));
			game.Type("key escape", "click StoreButton", "wait 0.2");
			game.CloseAll();
			Assert.Equal("[ffff00]$[-] 0.99", game.Value("BuyDiamond0/payCountLabel"));
			game.Type("click PayWay1");
			// Choosing PayWay1 redraws the same price in the other currency and switches the tab
			// states.
			Assert.Equal("[ffff00]IDR[-] 14850", game.Value("BuyDiamond0/payCountLabel"));
			Assert.Equal("on", game.Value("STORE/PayWay1"));
			Assert.Equal("off", game.Value("STORE/PayWay0"));
		}
	}

	[Fact]
	public void MonthCardIsBoughtOnceThenRefused()
	{
		using (Scene game = new Scene())
		{
			AndroidJavaClass.PayNextOrder();
			game.Type("click MonthSpreeButton", "click BuySpreeButton", "wait 0.5");
			// The month card pays 300 diamonds at once; a second purchase is refused with
			// RevicedMonth.
			Assert.Equal(20 + 300, CommonUtil.GetDataInt("DiamondCount", 20));
			game.CloseAll();
			game.Type("click MonthSpreeButton", "click BuySpreeButton");
			Assert.Equal("dialogs: RevicedMonth, DynamicSpree", game.Dialogs);
		}
	}
}

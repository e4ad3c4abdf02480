/*
 * Covers account flows through Scene scripts: the first start and its daily reward, registering,
 * logging in with a bound account, guest login and password reset by mailed code. It also covers
 * remembering accounts across restarts and the English text table. Restart keeps saved data, so
 * what one start stores the next one reads. The daily reward test also edits Server.json between
 * starts to move the game to the next day.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

public class LoginTests
{
	[Fact]
	public void StartLogsInAndShowsTheMainMenuWithTheBalances()
	{
		// With false, the start stops at the daily Reward dialog and shows the balances from
		// before the reward is taken.
		using (Scene game = new Scene(false))
		{
			game.Type("wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.Equal("dialogs: Reward", game.Dialogs);
			Assert.Equal("500", game.Value("MAIN/TopBoard/Gold/GoldCount"));
			Assert.Equal("20", game.Value("MAIN/TopBoard/Diamond/DiamondCount"));
			// Taking the reward adds 200 gold, raising 500 to 700, and the start-up dialogs
			// follow.
			game.Type("click ReceiveRewardButton", "wait 2");
			Assert.Equal("dialogs: PopAds, NoticeInfo, EventCenter, DynamicSpree", game.Dialogs);
			Assert.Equal("700", game.Value("MAIN/TopBoard/Gold/GoldCount"));
			// A restart on the same day must not offer the reward again.
			game.Restart().Type("wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.DoesNotContain("Reward", game.Dialogs);
		}
	}

	[Fact]
	public void RegisterChecksEachFieldThenCreatesTheAccountOnce()
	{
		using (Scene game = new Scene())
		{
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1", "click ShowRegistButton", "click RegistButton");
			// Registration checks in a fixed order: empty fields, email form, password length of 6
			// to 15, then matching passwords. Each correction therefore uncovers the next message.
			Assert.Equal("Please fill in every field.", game.Value("RegistDialog/TipsLabel"));
			game.Type("type RegistDialog/Account amy", "type RegistDialog/Password abc", "type RegistDialog/ConfirmPassword abc", "click RegistButton");
			Assert.Equal("Please enter a valid email address.", game.Value("RegistDialog/TipsLabel"));
			game.Type("type RegistDialog/Account amy@example.com", "click RegistButton");
			Assert.Equal("The password must be 6 to 15 characters.", game.Value("RegistDialog/TipsLabel"));
			game.Type("type RegistDialog/Password abcdef", "click RegistButton");
			Assert.Equal("The two passwords do not match.", game.Value("RegistDialog/TipsLabel"));
			game.Type("type RegistDialog/ConfirmPassword abcdef", "click RegistButton", "wait 0.1");
			Assert.True(game.Shows("RegistSuccessLoginButton/Label"));
			// Logging in with the new account goes straight to a race load.
			game.Type("click RegistSuccessLoginButton", "wait 2");
			Assert.Equal("menu: START_LOAD", game.Menu);
			// Ten seconds into that race the test returns to the main menu, logs out and registers
			// the same email again to meet the duplicate error.
			game.Type("wait 10", "click PauseButton", "click PauseBackMainButton", "click UserCenterButton", "click LogoutButton", "wait 1", "click ShowRegistButton",
				"type RegistDialog/Account amy@example.com", "type RegistDialog/Password abcdef", "type RegistDialog/ConfirmPassword abcdef", "click RegistButton", "wait 0.1");
			Assert.Equal("This account already exists.", game.Value("RegistDialog/TipsLabel"));
		}
	}

	[Fact]
	public void BoundAccountLogsInOnlyWithItsPasswordAndIsRemembered()
	{
		using (Scene game = new Scene())
		{
			game.Bind("bob@example.com");
			Assert.Equal("menu: MAIN", game.Menu);
			game.CloseAll();
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1");
			Assert.Equal("menu: none", game.Menu);
			// After logout the login dialog is prefilled with the last account.
			Assert.Equal("[bob@example.com]", game.Value("LoginDialog/Account"));
			game.Type("type LoginDialog/Password wrongpw", "click OnlyLoginButton", "wait 0.1");
			Assert.Equal("The password is wrong.", game.Value("LoginDialog/errorLabel"));
			game.Type("type LoginDialog/Account nobody@example.com", "click OnlyLoginButton", "wait 0.1");
			Assert.Equal("This account does not exist.", game.Value("LoginDialog/errorLabel"));
			game.Type("type LoginDialog/Account bob@example.com", "type LoginDialog/Password secret1", "click OnlyLoginButton", "wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			// The successful login is remembered, so a restart lands on MAIN.
			game.Restart().Type("wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}

	[Fact]
	public void GuestLogsOutThenPlaysAgainAsGuest()
	{
		using (Scene game = new Scene())
		{
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1");
			Assert.Equal("menu: none", game.Menu);
			Assert.True(game.Shows("QuickLoginButton/Label"));
			game.Type("click QuickLoginButton", "wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}

	[Fact]
	public void ForgottenPasswordIsResetWithTheMailedCode()
	{
		using (Scene game = new Scene())
		{
			game.Bind("cat@example.com");
			game.CloseAll();
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1", "click ForgetPasswordButton",
				"type ForgetPasswordDialog/Account cat@example.com", "click GetCodeButton", "wait 0.1");
			Assert.Equal("The code was sent to your email.", game.Value("ForgetPasswordDialog/Tips"));
			Assert.Equal("(disabled)", game.Value("ForgetPasswordDialog/GetCodeButton"));
			// The code is the final word of the last log line that mentions a verification code.
			string code = game.Log.Split('\n').Last(l => l.Contains("verification code")).Trim().Split(' ').Last();
			// A wrong code is tried first, and the dialog must reject it before the mailed one is
			// used.
			game.Type("type ForgetPasswordDialog/Password newpass1", "type ForgetPasswordDialog/PasswordConfirm newpass1",
				"type ForgetPasswordDialog/Code 000000", "click ResetPasswordButton", "wait 0.1");
			Assert.Equal("The verification code is wrong.", game.Value("ForgetPasswordDialog/Tips"));
			game.Type("type ForgetPasswordDialog/Code " + code, "click ResetPasswordButton", "wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			game.Type("wait 60");
			game.CloseAll();
			// Logging out and back in with the new password confirms that the reset was stored.
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1", "type LoginDialog/Password newpass1", "click OnlyLoginButton", "wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
		}
	}

	[Fact]
	public void AccountRegisteredAtOneStartLogsInAtTheNext()
	{
		using (Scene game = new Scene())
		{
			game.Type("click UserCenterButton", "click LogoutButton", "wait 1", "click ShowRegistButton", "type RegistDialog/Account bob@mail.com",
				"type RegistDialog/Password secret1", "type RegistDialog/ConfirmPassword secret1", "click RegistButton", "wait 0.1",
				"click RegistSuccessLoginButton", "wait 10", "click PauseButton", "click PauseBackMainButton", "click UserCenterButton", "click LogoutButton", "wait 1");
			// The account made before the restart is offered in the login dialog and accepts its
			// password.
			game.Restart().Type("wait 2");
			Assert.Equal("[bob@mail.com]", game.Value("LoginDialog/Account"));
			game.Type("type LoginDialog/Password secret1", "click OnlyLoginButton", "wait 2");
			Assert.False(game.Shows("LoginDialog/errorLabel"));
			Assert.Equal("menu: START_LOAD", game.Menu);
		}
	}

	[Fact]
	public void DailyRewardIsPaidOnceADayAndTheNextDayOffersTheNextDaysReward()
	{
		using (Scene game = new Scene())
		{
			// The 40 coins collected before the restart are still counted in DailyCoinGetCount
			// after it.
			MissionDataCollector.CollectCoinGet(40);
			game.Restart().Type("wait 2");
			Assert.Equal("menu: MAIN", game.Menu);
			Assert.DoesNotContain("Reward", game.Dialogs);
			Assert.Equal(40, CommonUtil.GetDataInt("DailyCoinGetCount", 0));
			string file = Path.Combine(UnityEngine.Application.persistentDataPath, "Server.json");
			JObject server = JObject.Parse(File.ReadAllText(file));
			// Lowering every positive getrwdday by one on the saved players is how the test
			// reaches the next day.
			foreach (JProperty player in ((JObject)server["players"]).Properties())
				if ((int)player.Value["getrwdday"] > 0) player.Value["getrwdday"] = (int)player.Value["getrwdday"] - 1;
			File.WriteAllText(file, server.ToString());
			game.Restart().Type("wait 2");
			Assert.StartsWith("dialogs: Reward", game.Dialogs);
			// The next day's offer shows count 1 and pays 300 gold, taking 700 to 1000.
			Assert.Equal("1", game.Value("Reward/count"));
			game.Type("click ReceiveRewardButton", "wait 0.5");
			Assert.Equal(700 + 300, CommonUtil.GetDataInt("GoldCount", 500));
		}
	}

	[Fact]
	public void EveryKeyOfTheTextTableHasEnglishText()
	{
		JObject texts = JObject.Parse(File.ReadAllText("Resources/en_US/TextAsset/CodeString.json"));
		// Every public field of LString holds a key, and each key must exist in the English
		// CodeString.json; a missing key names its field in the failure.
		foreach (System.Reflection.FieldInfo key in typeof(LString).GetFields())
			Assert.False(texts[(string)key.GetValue(null)] == null, key.Name);
	}
}

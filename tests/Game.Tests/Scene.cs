using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game started as `dotnet run --project start` starts it, on a fresh server and saved prefs
/// in a new temporary folder, with the log kept for the test to read; the player has been through
/// the guide unless the test asks for a new player.
/// </summary>
public sealed class Scene : IDisposable
{
	private readonly StringWriter log = new StringWriter();
	private readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	public Scene(bool toMainMenu = true, bool isNewPlayer = false)
	{
		Debug.Writer = log;
		AndroidJavaClass.networkConnected = true;
		Application.persistentDataPath = folder;
		if (!isNewPlayer) CommonUtil.SetDataBool("isNeedUpdateGuide", false);
		Restart();
		if (toMainMenu)
		{
			Type("wait 2", "click ReceiveRewardButton", "wait 1");
			CloseAll();
		}
	}

	/// <summary>Starts the program again on the same saved prefs and server state file.</summary>
	public Scene Restart()
	{
		Application.persistentDataPath = folder;
		GameServer.Reset();
		GameData.Clear();
		SceneBuilder.Load();
		return this;
	}

	public string Log { get { return log.ToString(); } }

	/// <summary>Types commands as a player would, one a line.</summary>
	public Scene Type(params string[] commands)
	{
		foreach (string command in commands) TouchScreen.Execute(command);
		return this;
	}

	/// <summary>Binds the guest to an email account (password secret1) from the settings and enters the game again.</summary>
	public Scene Bind(string account)
	{
		return Type("click UserCenterButton", "click BindEmailButton", "type BindingDialog/Account " + account,
			"type BindingDialog/Password secret1", "type BindingDialog/ConfirmPassword secret1", "click BindingButton", "wait 0.1",
			"click BindingSuccessLoginButton", "wait 2");
	}

	/// <summary>What `show` prints.</summary>
	public List<string> Show()
	{
		int start = log.GetStringBuilder().Length;
		Type("show");
		return log.ToString().Substring(start).Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToList();
	}

	public string Menu { get { return Show()[0]; } }
	public string Dialogs { get { return Show()[1]; } }

	/// <summary>The shown value of the one active widget whose path ends so.</summary>
	public string Value(string pathEnd)
	{
		return Show().Where(l => ("/" + l.Split(new[] { ": " }, 2, StringSplitOptions.None)[0]).EndsWith("/" + pathEnd))
			.Select(l => l.Split(new[] { ": " }, 2, StringSplitOptions.None)[1]).Single();
	}

	public bool Shows(string pathEnd)
	{
		return Show().Any(l => ("/" + l.Split(new[] { ": " }, 2, StringSplitOptions.None)[0]).EndsWith("/" + pathEnd));
	}

	/// <summary>Closes every open dialog, top first, as the player taps their close buttons.</summary>
	public void CloseAll()
	{
		for (int i = 0; i < 10; i++)
		{
			string top = Dialogs.Substring("dialogs: ".Length).Split(',')[0];
			if (top == "none") return;
			Type(top == "Reward" ? "click ReceiveRewardButton" : "click Close" + top, "wait 0.1");
		}
		throw new InvalidOperationException("dialogs stay open: " + Dialogs);
	}

	public void Dispose()
	{
		Debug.Writer = Console.Out;
		AndroidJavaClass.networkConnected = true;
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
	}
}

/*
 * Drives the scene build and holds the helpers that every builder shares. Load installs Header as
 * the touch screen's header source and hands Build to EngineLoop.LoadScene. Build then clears and
 * refills the panel maps, creates the login root, the game object and the menu and dialog roots,
 * and calls the section builders in a fixed order. The helpers create named child objects with one
 * component each, attach labels, sprites and click handlers, and build CostInfo values, so every
 * builder shapes its tree the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UI;
using Client;

/// <summary>
/// Builds the game's scene as the saved scene held it: the login root, the game-wide singletons,
/// the menu root with a panel per MenuType, the dialog root with a panel per DialogType, each
/// panel's components with their inspector values, the handlers wired to buttons, and the
/// prefabs. Widgets that a component's fields name and the scene does not place are filled in by
/// the engine's scene loading.
/// </summary>
public static partial class SceneBuilder
{
	/// <summary>
	/// These roots are shared by all builders, and Build sets them before any section builder runs.
	/// </summary>
	private static GameObject menuRoot, dialogRoot, game;
	/// <summary>
	/// Holds one panel per enum value; Build fills it, and the builders and Header read it.
	/// </summary>
	private static readonly Dictionary<MenuType, GameObject> menus = new Dictionary<MenuType, GameObject>();
	private static readonly Dictionary<DialogType, GameObject> dialogs = new Dictionary<DialogType, GameObject>();

	public static void Load()
	{
		// Header is assigned as a method group, so its body runs each time the result is
		// enumerated, not here.
		TouchScreen.Header = Header;
		EngineLoop.LoadScene(Build);
	}

	private static void Build()
	{
		// The maps are static and outlive a build, so they are emptied before the new panels are
		// keyed in.
		menus.Clear();
		dialogs.Clear();
		BuildLogin();
		game = new GameObject("Game");
		menuRoot = new GameObject("MenuRoot");
		menuRoot.AddComponent<MenuRootController>();
		// Every menu panel is created inactive under menuRoot and named after its enum value, so
		// MenuType.STORE gives a panel named STORE.
		foreach (MenuType type in Enum.GetValues(typeof(MenuType))) menus[type] = Obj(menuRoot, type.ToString(), false);
		dialogRoot = new GameObject("DialogRoot");
		dialogRoot.AddComponent<DialogRootController>();
		foreach (DialogType type in Enum.GetValues(typeof(DialogType)))
			if (type != DialogType.None) dialogs[type] = Obj(dialogRoot, type.ToString(), false);
		// The order matters: BuildSingletons makes the MotorShowController and PlayExeMessage that
		// BuildGarage and BuildRace look up, and BuildRace sets seasonShow before BuildStore reads
		// it.
		BuildSingletons();
		BuildRace();
		BuildGarage();
		BuildStore();
		BuildCompetition();
		BuildMultiplayer();
		BuildSpree();
		BuildLotteryAndMissions();
		BuildMain();
		BuildDialogs();
		BuildPrefabs();
	}

	/// <summary>The first two lines of `show`: the current menu and the open dialogs, top first.</summary>
	private static IEnumerable<string> Header()
	{
		MenuRootController menu = MenuRootController.instance;
		// anyMenu is true only when the controller exists and at least one menu panel is active,
		// so currentType() is called only in that case.
		bool anyMenu = menu != null && menus.Values.Any(p => p != null && p.activeSelf);
		yield return "menu: " + (anyMenu ? menu.currentType().ToString() : "none");
		// With no DialogRootController the array is empty and the line reads none; otherwise the
		// open types are joined with commas.
		DialogType[] open = DialogRootController.instance != null ? DialogRootController.instance.OpenedTypes() : new DialogType[0];
		yield return "dialogs: " + (open.Length == 0 ? "none" : string.Join(", ", open));
	}

	#region helpers
	private static GameObject Obj(GameObject parent, string name, bool active = true)
	{
		// With a null parent the object stays at the scene root; the inactive state is set after
		// parenting.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>A child object named after the component (or the given name) that holds it.</summary>
	private static T Comp<T>(GameObject parent, string name = null) where T : Component
	{
		// Without a name the child is named after the type, so Comp<SoundManager>(game) makes a
		// child named SoundManager.
		return Obj(parent, name ?? typeof(T).Name).AddComponent<T>();
	}

	private static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Comp<UILabel>(parent, name);
		label.text = text;
		return label;
	}

	private static UISprite Sprite(GameObject parent, string name, string sprite)
	{
		UISprite s = Comp<UISprite>(parent, name);
		s.spriteName = sprite;
		return s;
	}

	/// <summary>A button whose onClick calls the target's method, as the scene wired it.</summary>
	private static GameObject Button(GameObject parent, string name, MonoBehaviour target, string method, string caption)
	{
		UIButton button = Comp<UIButton>(parent, name);
		// The EventDelegate keeps the target and the method name, so the name must match a method
		// on the target.
		button.onClick.Add(new EventDelegate(target, method));
		Label(button.gameObject, "Label", caption);
		return button.gameObject;
	}

	/// <summary>
	/// This overload takes lambdas, used where the handler needs captured values or reaches a
	/// singleton at click time.
	/// </summary>
	private static GameObject Button(GameObject parent, string name, EventDelegate.Callback call, string caption)
	{
		UIButton button = Comp<UIButton>(parent, name);
		button.onClick.Add(new EventDelegate(call));
		Label(button.gameObject, "Label", caption);
		return button.gameObject;
	}

	/// <summary>A button object holding a component that takes the OnClick message itself.</summary>
	private static T ClickComp<T>(GameObject parent, string name, string caption) where T : Component
	{
		T comp = Comp<T>(parent, name);
		// No onClick entry is added here, and the caption Label goes on the same object as the
		// component.
		comp.gameObject.AddComponent<UIButton>();
		Label(comp.gameObject, "Label", caption);
		return comp;
	}

	private static CostInfo Cost(CostType type, int value)
	{
		// Costs that are not money carry empty money and pay-code strings.
		return new CostInfo { type = type, value = value, moneyValue = string.Empty, payCode = string.Empty };
	}

	private static CostInfo Money(string payCode, string moneyValue)
	{
		CostInfo cost = new CostInfo { type = CostType.Yuan, payCode = payCode };
		// The value comes from SetValue given the whole string, such as "499#7500000" for grade 5
		// motors.
		cost.SetValue(moneyValue);
		return cost;
	}

	private static void Close(GameObject dialog, string caption = "OK")
	{
		// The button is named Close plus the panel name (for example CloseConfirm), and it closes
		// through DialogRootController.instance, read at click time.
		Button(dialog, "Close" + dialog.name, () => DialogRootController.instance.CloseDialog(), caption);
	}

	private static void Go(GameObject parent, string name, MenuType type, string caption)
	{
		// type is captured per call, so each Go button opens its own menu.
		Button(parent, name, () => MenuRootController.instance.ShowMenu(type), caption);
	}

	/// <summary>The top bar a menu shows: balances, back button and titles, by menu.</summary>
	private static TopBoardController TopBoard(GameObject menu)
	{
		// Each balance label starts at 0. The back button gets its own UIButton because BackButton
		// is added through Comp rather than ClickComp, so it also has no caption.
		TopBoardController top = Comp<TopBoardController>(menu, "TopBoard");
		top.goBackButton = Comp<BackButton>(top.gameObject, "BackButton").gameObject;
		top.goBackButton.AddComponent<UIButton>();
		top.goMotorInfo = Comp<TopMotorInfoController>(top.gameObject, "MotorInfo").gameObject;
		top.goTypeInfo = Comp<TypeInfoController>(top.gameObject, "TypeInfo").gameObject;
		top.goUserInfo = Obj(top.gameObject, "UserInfo");
		Label(top.goUserInfo, "Nickname", string.Empty);
		top.goGold = Obj(top.gameObject, "Gold");
		top.goldLabel = Label(top.goGold, "GoldCount", "0");
		top.goDiamond = Obj(top.gameObject, "Diamond");
		top.diamondLabel = Label(top.goDiamond, "DiamondCount", "0");
		top.goStar = Obj(top.gameObject, "Star");
		top.starLabel = Label(top.goStar, "StarCount", "0");
		return top;
	}
	#endregion

	#region login
	/// <summary>
	/// Builds the login root apart from menuRoot. Every login panel hangs off an
	/// AccountLoginController field, and each button calls a login-side controller method by name.
	/// </summary>
	private static void BuildLogin()
	{
		GameObject root = new GameObject("LoginRoot");
		AccountLoginController login = root.AddComponent<AccountLoginController>();
		login.BackGround = Obj(root, "BackGround");
		login.Loading = Obj(root, "Loading");
		Label(login.Loading, "LoadingLabel", "Loading...");
		login.ProgressBar = Comp<UISlider>(login.Loading, "ProgressBar").gameObject;
		// The progress bar starts hidden inside the visible loading panel.
		login.ProgressBar.SetActive(false);
		login.NoConnectTip = Obj(root, "NoConnectTip");
		Label(login.NoConnectTip, "Tip", "No network connection.");
		Button(login.NoConnectTip, "RetryButton", login, "TryLogin", "Retry");
		login.FirstEnterGameTip = Obj(root, "FirstEnterGameTip");
		Label(login.FirstEnterGameTip, "Tip", "Connect to the network to enter the game the first time.");
		Button(login.FirstEnterGameTip, "FirstEnterOkButton", login, "ShowLoginDialog", "OK");

		login.LoginDialog = Obj(root, "LoginDialog");
		LoginDialogController dialog = login.LoginDialog.AddComponent<LoginDialogController>();
		dialog.goLoginButton = Button(login.LoginDialog, "LoginButton", dialog, "Login", "Log in");
		// Both login buttons call Login and differ only in which dialog field points to them.
		dialog.goOnlyLoginButton = Button(login.LoginDialog, "OnlyLoginButton", dialog, "Login", "Log in");
		dialog.goQuickLoginButton = Button(login.LoginDialog, "QuickLoginButton", dialog, "QuicklyLogin", "Play as guest");
		Button(login.LoginDialog, "ShowRegistButton", dialog, "ShowRegist", "Register");
		Button(login.LoginDialog, "ForgetPasswordButton", dialog, "ShowForgetPasswordDialog", "Forgot password");

		login.RegistDialog = Obj(root, "RegistDialog");
		RegistDialogController regist = login.RegistDialog.AddComponent<RegistDialogController>();
		Button(login.RegistDialog, "RegistButton", regist, "Regist", "Register");
		Button(login.RegistDialog, "RegistCancelButton", regist, "Cancel", "Cancel");
		login.RegistSuccessDialog = Obj(root, "RegistSuccessDialog");
		Label(login.RegistSuccessDialog, "Tip", "Registered.");
		// The success dialog's own component is created inline and serves as the button's target.
		Button(login.RegistSuccessDialog, "RegistSuccessLoginButton", login.RegistSuccessDialog.AddComponent<RegistSuccessDialog>(), "Login", "Enter the game");

		login.ForgetPasswordDialog = Obj(root, "ForgetPasswordDialog");
		ForgetPasswordDialogController forget = login.ForgetPasswordDialog.AddComponent<ForgetPasswordDialogController>();
		forget.GetCodeButton = Comp<UIButton>(login.ForgetPasswordDialog, "GetCodeButton");
		forget.GetCodeButton.onClick.Add(new EventDelegate(forget, "GetVerificationCode"));
		forget.GetCodeButtonLabel = Label(forget.GetCodeButton.gameObject, "Label", "Get code");
		Button(login.ForgetPasswordDialog, "ResetPasswordButton", forget, "ResetPassword", "Reset password");
		Button(login.ForgetPasswordDialog, "ForgetCancelButton", forget, "Cancel", "Cancel");

		login.BindingDialog = Obj(root, "BindingDialog");
		BindingDialogController binding = login.BindingDialog.AddComponent<BindingDialogController>();
		Button(login.BindingDialog, "BindingButton", binding, "Binding", "Bind");
		Button(login.BindingDialog, "BindingCancelButton", login, "ShowBindingCancelDialog", "Cancel");
		login.BindingSuccessDialog = Obj(root, "BindingSuccessDialog");
		Label(login.BindingSuccessDialog, "Tip", "Bound to your email account.");
		Button(login.BindingSuccessDialog, "BindingSuccessLoginButton", login.BindingSuccessDialog.AddComponent<BindingSuccessDialog>(), "Login", "Enter the game");
		login.BindingCancelDialog = Obj(root, "BindingCancelDialog");
		Label(login.BindingCancelDialog, "Tip", "Your guest progress stays on this device only.");
		// ClientLogin.instance is read at click time, so it need not exist yet; BuildSingletons
		// creates ClientLogin after the login root.
		Button(login.BindingCancelDialog, "BindingCancelOkButton", () => ClientLogin.instance.Login(), "OK");
		login.BindingAccountTip = Obj(root, "BindingAccountTip");
		Label(login.BindingAccountTip, "Tip", "Bind an email account to keep your progress.");
		Button(login.BindingAccountTip, "ShowBindingButton", login, "ShowBindingDialog", "Bind now");

		login.BlockTip = Obj(root, "BlockTip");
		BlockTip block = login.BlockTip.AddComponent<BlockTip>();
		block.strAndroid = "This account is blocked.";
		block.striOS = "This account is blocked.";
		// The scene opens on the loading panel; the others show when the login needs them.
		foreach (GameObject panel in new[] { login.NoConnectTip, login.FirstEnterGameTip, login.LoginDialog, login.RegistDialog, login.RegistSuccessDialog,
			login.ForgetPasswordDialog, login.BindingDialog, login.BindingSuccessDialog, login.BindingCancelDialog, login.BindingAccountTip, login.BlockTip })
			panel.SetActive(false);
	}
	#endregion

	#region singletons
	/// <summary>
	/// Creates the game-wide managers and controllers under game, then the motor and pack
	/// catalogues, the tutorial guide and the PlayExeMessage that later builders look up.
	/// </summary>
	private static void BuildSingletons()
	{
		Comp<BillingManager>(game);
		SoundManager sound = Comp<SoundManager>(game);
		// Music plays through a source on the manager's own object, and effects through a child
		// named Effects.
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.effectSource = Comp<AudioSource>(sound.gameObject, "Effects");
		// Each clip name must be a public field of SoundManager; for any other name GetField
		// returns null and the SetValue call throws.
		foreach (string clip in new[] { "menuBackGroundMusic", "gameBackGroundMusic", "buttonClick", "buySuccess", "upGrade", "countDown", "countDownGO",
			"countDownElimination", "countDownEliminationOver", "elimination", "gameWin" })
			typeof(SoundManager).GetField(clip).SetValue(sound, new AudioClip { name = clip });
		Comp<WebManager>(game);
		ClientLogin client = Comp<ClientLogin>(game);
		// Counts and types pair by index across seven entries: entry 4 is 10 diamonds, entry 6 is
		// 30 diamonds, and the rest are gold.
		client.dailyRewardCounts = new[] { 200, 300, 500, 800, 10, 1000, 30 };
		client.dailyRewardTypes = new[] { DailyRewardType.Gold, DailyRewardType.Gold, DailyRewardType.Gold, DailyRewardType.Gold,
			DailyRewardType.Diamond, DailyRewardType.Gold, DailyRewardType.Diamond };
		Comp<FunctionSwitchController>(game);
		Comp<EventController>(game);
		Comp<CompetitionController>(game);
		Comp<MuiltyplayerController>(game);
		Comp<PopupAdsController>(game);
		Comp<LotteryController>(game);
		Comp<RankController>(game);
		// Built here so the garage and store builders can find their controllers under game.
		BuildMotors();
		BuildPacks();
		GuideExeMessage guide = Comp<GuideExeMessage>(game);
		GameObject finish = null;
		// Makes one inactive tip per GuideType, named after it; the FINISH tip is kept for its
		// button and follow-up dialog.
		foreach (GuideType type in Enum.GetValues(typeof(GuideType)))
		{
			GameObject tip = Obj(guide.gameObject, type.ToString(), false);
			Label(tip, "GuideTip", GuideText(type));
			if (type == GuideType.FINISH) finish = tip;
		}
		Button(finish, "GuideFinishButton", guide, "EndGuideScene", "Continue");
		GuideTipDialog next = Comp<GuideTipDialog>(finish, "GuideTipDialog");
		// goNormal and goForce are assigned inside the Label calls, and each holds a Tip label.
		Label(next.goNormal = Obj(next.gameObject, "NormalGuide"), "Tip", "Next: upgrade your motor in the garage (Play, a level, Start, Upgrade).");
		Label(next.goForce = Obj(next.gameObject, "ForceGuide"), "Tip", "Follow the guide: Play, a level, Start, then Upgrade.");
		LevelData level = guide.guideLevel = Comp<LevelData>(guide.gameObject, "GuideLevel");
		level.levelName = "Tutorial";
		level.levelType = LevelType.Guide;
		level.levelMap = UI.UIInfo.GetLevelMapSpriteByMapId(0);
		level.levelScene = "Scene_Guide";
		level.lapCount = 1;
		level.playerCount = new[] { 4, 4, 4 };
		// Three AI riders; the first keeps the default MotorType value.
		level.aiInfos = new[] { new LevelAIInfo { aiLevel = 3 }, new LevelAIInfo { aiLevel = 1, motorType = (MotorType)2 }, new LevelAIInfo { aiLevel = 0, motorType = (MotorType)4 } };
		PlayExeMessage play = Comp<PlayExeMessage>(game);
		// The end board starts hidden and holds the EndBoard component, its Rank sprite and a
		// UIButton on the same object.
		play.endBoard = Obj(play.gameObject, "EndBoard", false);
		play.endBoard.AddComponent<EndBoard>().sprRank = Sprite(play.endBoard, "Rank", string.Empty);
		play.endBoard.AddComponent<UIButton>();
	}

	private static string GuideText(GuideType type)
	{
		// Types without a case, FINISH among them, get the race-finished text.
		switch (type)
		{
			case GuideType.USE_MISSILE: return "A rider is ahead: tap Missile to knock him back.";
			case GuideType.UPDATE_MOTOR: return "Upgrade a part of your motor.";
			case GuideType.END_UPDATE_MOTOR: return "Well done! Your motor is faster now.";
			case GuideType.START_SELECT_WEAPON: return "Choose a weapon for the race.";
			default: return "Race finished! You have learnt to ride.";
		}
	}
	#endregion
}

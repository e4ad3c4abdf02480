/*
 * Bridges the Unity game to an Android Java class for payments, sharing, platform queries and
 * lifecycle events, and routes the results back into the game's dialogs and rewards. A purchase
 * starts in DoBilling or DoMonthBilling, which store the item and a time-based order id and open a
 * wait dialog when asked to. The public handlers DoSuccess, DoMonthSuccess, DoFail, DoCancel and
 * DoQuery then finish the purchase from that saved state. Because costInfo, orderId, monthOrderId,
 * isNeedShowWait and isAutoBuyMonth are single fields, only one purchase of each kind can be
 * pending at a time. The static helpers each open the same Java class, start from a local default
 * and return the Java result in its place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UI;
using XLocalization;

public class BillingManager : MonoBehaviour {
	
	#region isLogEnable
	public bool isLogEnable;
	#endregion
	
	#region isDebug
	public bool isDebug;
	#endregion
	
	#region public
	/// <summary>
	/// Assigned in Awake through InitManager, so it is null until an instance wakes, and the last
	/// instance to wake replaces earlier ones.
	/// </summary>
	public static BillingManager instance = null;
	#endregion
	
	#region private
	/// <summary>
	/// The item of the one-off purchase in progress; DoSuccess reads it, so DoBilling must have run
	/// first.
	/// </summary>
	private CostInfo costInfo;
	/// <summary>
	/// Made from the current time in DoBilling and reused by DoSuccess and DoQuery; in debug mode
	/// it is not refreshed and keeps its previous value, or null.
	/// </summary>
	private string orderId;
	/// <summary>
	/// Kept apart from orderId so a month purchase does not overwrite the id of a pending one-off
	/// purchase.
	/// </summary>
	private string monthOrderId;
	private List<CostInfo> costList = new List<CostInfo>();
	private LayerMask currentMask;
	/// <summary>
	/// Reward chosen in DoViewVideoAds: 0 doubles gold and 1 grants free diamonds; written by
	/// ShowVideoAds.
	/// </summary>
	private static int showVideoAdsPos;
	private static Action<int> queryCallback;
	/// <summary>
	/// Records whether a BuyWait dialog was opened, so each handler closes a dialog only when one
	/// was shown. In debug mode it keeps its last value, which starts as true.
	/// </summary>
	private bool isNeedShowWait = true;
	/// <summary>
	/// Set by every DoMonthBilling and reset by nothing else, so it also decides the DoFail and
	/// DoCancel behaviour for later one-off purchases.
	/// </summary>
	private bool isAutoBuyMonth;
	#endregion
	
	public bool isGetCity;
	
	float startPayTime;
	
	void Awake() {
		startPayTime = Time.realtimeSinceStartup;
		// Awake runs before any Start, so other scripts can use instance in their own Start
		// methods.
		InitManager();
	}
	
	public void InitManager(){
		instance = this;
	}
	
	void Start () {
		SetLogEnable(isLogEnable);
	}
	
	void OnApplicationPause ( bool pauseStatus  ){
		if(pauseStatus){
			// Each pause or resume is passed to the Java class before the quick-action check
			// below.
			using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
				cls.CallStatic ( "doPause" );
			}
		}else{
			using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
				cls.CallStatic ( "doResume" );
			}
		}
		
		// Get3DTouchIndex returns 0 here, so the block below does not run. An index of 1, 2 or 3
		// would clear the menu and open the level menu, the competition screen or the multiplayer
		// screen.
		int touchIndex = Get3DTouchIndex();
		// Acts only on resume, and only when no dialog, game or menu guide is active, so a
		// shortcut never interrupts them.
		if(pauseStatus == false && touchIndex != 0 && MenuRootController.instance != null && !GameData.isShowDialog && !GameData.isStartToPlay && !GameData.isShowMenuGuide){
			MenuRootController.instance.ClearMenu();
			switch (touchIndex) {
			case 1:
				MenuRootController.instance.ShowMenu(MenuType.LEVEL);
				break;
			case 2:
				CompetitionButton.instance.OnClick();
				break;
			case 3:
				MuityplayerButton.instance.OnClick();
				break;
			default:
				break;
			}
		}
	}
	
	void OnApplicationQuit(){
		Destory();
	}
	
	public static void DoExitGame(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "doExitGame" );
		}
	}
	
	#region PAY
	public void DoBilling(CostInfo costInfo, PayWay pw, bool isLockPayChoice){
		this.costInfo = costInfo;
		if(isDebug){
			// Debug mode skips the Java call and fakes success after one second; Invoke finds
			// SuccessPayEditor by its name.
			Invoke("SuccessPayEditor",1f);
		}else{
			orderId = UIInfo.ConvertDateTimeLong(DateTime.Now).ToString();
			TalkingDataAnalytics.CurrencyRequest(orderId,this.costInfo);
			using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
				// The Java call returns whether a wait dialog should appear. The result handlers
				// below close that dialog.
				isNeedShowWait = cls.CallStatic<bool>("doBilling",this.costInfo.payCode,orderId,(int)pw,isLockPayChoice);
			}
		}
		if(isNeedShowWait){
			DialogRootController.instance.ShowDialog(DialogType.BuyWait);
		}
	}
	
	public void SuccessPayEditor(){
		DoSuccess(string.Empty);
	}
	
	/// <summary>
	/// An empty pId, as in debug mode, is replaced by the stored orderId. The wait dialog closes
	/// before the item is granted through CostSuccess and reported.
	/// </summary>
	public void DoSuccess(string pId){
		if(!isDebug){
			TalkingDataAnalytics.CurrencySuccess(orderId);
		}
		if(isNeedShowWait){
			DialogRootController.instance.CloseDialog();
		}
		costInfo.CostSuccess();
		
		if(string.IsNullOrEmpty(pId)){
			pId = orderId;
		}
		
		Interface.ReportOrder(costInfo,pId);
	}
	
	public void DoMonthBilling(bool autoBuy = false){
		CostInfo costInfo = DynamicSpreeController.instance.GetMonthData().costInfo;
		// With no month offer there is nothing to buy, so no dialog or order id is produced.
		if(costInfo == null){
			return;
		}
		
		Debug.LogError("DoMonthBilling");
		
		if(isDebug){
			Invoke("DoMonthSuccess",1f);
		}else{
			monthOrderId = UIInfo.ConvertDateTimeLong(DateTime.Now).ToString();
			TalkingDataAnalytics.CurrencyRequest(monthOrderId,costInfo);
			using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
				isNeedShowWait = cls.CallStatic<bool>("doMonthBilling",costInfo.payCode, monthOrderId);
			}
		}
		// Auto-buy overrides the Java answer: no wait dialog is shown, and a later failure or
		// cancel shows no BuyFail dialog.
		isAutoBuyMonth = autoBuy;
		if(isAutoBuyMonth){
			isNeedShowWait = false;
		}
		if(isNeedShowWait){
			DialogRootController.instance.ShowDialog(DialogType.BuyWait);
		}
	}
	
	public void DoMonthSuccess(){
		CostInfo costInfo = DynamicSpreeController.instance.GetMonthData().costInfo;
		if(!isDebug){
			TalkingDataAnalytics.CurrencySuccess(monthOrderId);
		}
		// The wait dialog closes only after CheckMonthSpree calls back, whatever the success value
		// is.
		Interface.CheckMonthSpree(isAutoBuyMonth,(success) => {
			if(isNeedShowWait){
				DialogRootController.instance.CloseDialog();
			}
		});
	}
	
	/// <summary>
	/// DoFail and DoCancel act alike: they close the wait dialog if one was opened, then show
	/// BuyFail unless the month purchase was automatic.
	/// </summary>
	public void DoFail(){
		if(!isDebug){
		}
		if(isNeedShowWait){
			DialogRootController.instance.CloseDialog();
		}
		if(isAutoBuyMonth){
			
		}else{
			DialogRootController.instance.ShowDialog(DialogType.BuyFail);
		}
	}
	
	public void DoCancel(){
		if(!isDebug){
		}
		if(isNeedShowWait){
			DialogRootController.instance.CloseDialog();
		}
		if(isAutoBuyMonth){
			
		}else{
			DialogRootController.instance.ShowDialog(DialogType.BuyFail);
		}
	}
	
	/// <summary>
	/// Queries the one-off order by its stored id; the second argument is true when no wait dialog
	/// was shown.
	/// </summary>
	public void DoQuery(){
		if(!isDebug){
		}
		
		Interface.QueryOrder(orderId, !isNeedShowWait, (code)=>{
		});
	}

	#endregion
	
	#region 分享
	/// <summary>
	/// The Java class receives the text and file path; DoShareSuccess grants double gold
	/// afterwards.
	/// </summary>
	public void DoShare(string message,string path){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "doShare" , message , path);
		}
	}
	
	public void DoShareSuccess(){
		PlayExeMessage.instance.ReceiveDoubleGold();
	}
	
	public void DoShareFail(){
		
	}
	#endregion
	
	public void DoExit(){
		DialogRootController.instance.ShowDialog(DialogType.Exit);
	}
	
	/// <summary>
	/// The argument is expected to be "province@city"; for example, "12@345" gives provinceId 12
	/// and cityId 345. A missing '@' throws IndexOutOfRangeException, and a non-numeric part throws
	/// FormatException from Convert.ToInt32.
	/// </summary>
	public void DoGetCity(string cityid){
		isGetCity = true;
		string[] idArr = cityid.Split('@');
		UserAllInfo.allInfo.provinceId = Convert.ToInt32 (idArr[0]);
		UserAllInfo.allInfo.cityId = Convert.ToInt32 (idArr[1]);
		// If login data has already arrived, spree info is fetched again so that it uses the new
		// location.
		if(Client.ClientLogin.instance.isGetLoginData){
			Debug.LogError("already login  login now");
			Client.ClientLogin.instance.GetSpreeInfo();
		}
	}
	
	public static void ReviewGame(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "reviewGame");
		}
	}
	
	public static void MoreGame(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "moreGame");
		}
	}
	
	public static void ShowVideo(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "ShowVideo");
		}
	}
	
	/// <summary>
	/// Returns the price text that the Java class gives for this pay code, unchanged.
	/// </summary>
	public static string DoGetPrice(string payCode){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			return cls.CallStatic<string>("getPrice",payCode);
		}
	}
	
	
	public static void ExitGame(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic ( "exitGame");
		}
	}
	
	/// <summary>
	/// Gets the uid.
	/// 获取设备唯一标识值
	/// </summary>
	/// <returns>The uid.</returns>
	public static string UID(){
		// The Java result replaces the device identifier whenever the call returns.
		string uidstr = SystemInfo.deviceUniqueIdentifier+"1";
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			 uidstr = cls.CallStatic<string>("getUID");
		}
		return uidstr;
	}
	
	/// <summary>
	/// Channels the identifier.
	/// 获取渠道Id（用于区分各个渠道）
	/// </summary>
	/// <returns>The identifier.</returns>
	public static int ChannelId(){
		int channelstr = 0;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			channelstr = cls.CallStatic<int>("channelId");
		}
		return channelstr;
	}
	
	public static int VersionId(){
		int versionID = 1;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			versionID = cls.CallStatic<int>("versionId");
		}
		return versionID;
	}
	
	public static int CityId(){
		int CityId = 999999;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			CityId = cls.CallStatic<int>("cityId");
		}
		return CityId;
	}
	
	public static int ProvinceId(){
		int ProvinceId = 999998;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			ProvinceId = cls.CallStatic<int>("provinceId");
		}
		return ProvinceId;
	}
	
	/// <summary>
	/// Networks the ID.
	/// 获取当前网络类型 1 WIFI 2 移动网络 3 联通网络 4 电信网络
	/// </summary>
	/// <returns>The ID.</returns>
	public static int NetworkID(){
		int NetworkID = 1;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			NetworkID = cls.CallStatic<int>("networkID");
		}
		return NetworkID;
	}
	
	 /// <summary>
	/// 供第三方用户手动登入
	/// </summary>
	public static void ThirdLogin(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic("thirdLogin");
		}
	}
	
	/// <summary>
	/// 供第三方用户手动登出
	/// </summary>
	public static void ThirdLogout(){
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic("thirdLogout");
		}
	}
	
	/// <summary>
	/// 第三方是否登录
	/// </summary>
	public static bool isThirdLogin(){
		bool isThirdLogin = false;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			isThirdLogin = cls.CallStatic<bool>("isThirdLogin");
		}
		return isThirdLogin;
	}
	
	//视频广告
	public static bool isShowVideoAds(){
		// Video ads are reported as off: this and hasVideoAdsCache always return false.
		bool isShowVideoAds = false;
		return isShowVideoAds;
	}
	
	public static bool hasVideoAdsCache(){
		bool hasVideoAdsCache = false;
		return hasVideoAdsCache;
	}
	
	/// <summary>
	/// Only records pos for DoViewVideoAds; no ad is shown from here.
	/// </summary>
	public static void ShowVideoAds(int pos = 0){
		showVideoAdsPos = pos;

	}
	
	public void DoViewVideoAds(){
		Debug.Log("Billing Do View Video Ads");
		// Any position other than 0 or 1 grants nothing.
		switch (showVideoAdsPos)
		{
			case 0:
				PlayExeMessage.instance.ReceiveDoubleGold();
				break;
			case 1:
				GetFreeDiamondButton.instance.GetFree();
				break;
			default:
				break;
		}
	}
	
	//插屏广告
	public static void ShowInterAds(){
	}
	
	//下边条幅
	public static void ShowBannerAds(){
	}
	
	public static void HideBannerAds(){
	}
	
	public static bool isMoreGame(){
		bool isMoreGame=false;
		// Needs FunctionSwitchController.instance to exist; the same holds for isReviewGame and
		// isExchangeSpree.
		isMoreGame = FunctionSwitchController.instance.IsShowMoreGame;
		
		return isMoreGame;
	}
	
	public static bool isReviewGame(){
		bool isReviewGame=false;
		isReviewGame = FunctionSwitchController.instance.IsShowReview;
		return isReviewGame;
	}
	
	public static bool isExchangeSpree(){
		bool isExchangeSpree=false;
		
		isExchangeSpree = FunctionSwitchController.instance.IsShowExchange;
		
		return isExchangeSpree;
	}
	
	//声音是否静音
	public static bool isMuteGame() {
		bool isMuteGame = false;
		
		return isMuteGame;
	}
	
	public static bool MuteGame() {
		bool MuteGame = false;
		
		return MuteGame;
	}
	
	public static string VersionCode() {
		string versionCode = "2.3.0";
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			versionCode = cls.CallStatic<string>("versionCode");
		}
		
		return versionCode;
	}
	
	public static string TitleName() {
		// The localized text is only the starting value; the Java title replaces it when the call
		// returns.
		string titleName = Translator.Localize("BILLINGMANAGER_NETWORKID");
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			titleName = cls.CallStatic<string>("titleName");
		}
		
		return titleName;
	}
	
	public static bool isNetworkConnected() {
		bool connect = true;
		
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			connect = cls.CallStatic<bool>("isNetworkConnected");
		}
		return connect;
	}
	
	public static string TalkingDataAppID() {
		// This value is returned as it stands, with no Java call.
		string appId = "YOUR_TALKINGDATA_APP_ID";

		return appId;
	}
	
	public static string TalkingDataChannelID() {
		
		string channelId = "AppStore";
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			// The Java channel id replaces the starting value whenever the call returns.
			channelId = cls.CallStatic<string>("getTalkingDataChannelID");
		}
		return channelId;
	}
	
	public static void SetLogEnable(bool enable){
	}
	
	//3DTouch
	public static int Get3DTouchIndex(){
		int touchIndex = 0;
		
		return touchIndex;
	}
	
	#region WERECORD
	public void InitWeRec(){
	}
	public void ShowWeRec(){
	}
	public void EntryWeRecUI() {
	}
	
	public void ExitWeRecUI(){
	}
	
	public static bool IsChineseSimplified() {
		// Starts as true and is replaced by the Java answer.
		bool IsChineseSimplified = true;
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			IsChineseSimplified = cls.CallStatic<bool>("isChineseSimplified");
		}
		return IsChineseSimplified;
	}
	
	#endregion
	
	/// <summary>
	/// Destory this instance.
	/// 在游戏退出的时候，清理内存
	/// </summary>
	private void Destory() {
		// Called from OnApplicationQuit so that the Java side can clean up before the game exits.
		using ( AndroidJavaClass cls = new AndroidJavaClass ( "com.evlero.billing.BillingManager" ) ){
			cls.CallStatic("destroy");
		}
	}

    public void doPlayAdSuccess() {
		// Gold is reloaded from storage, with 500 when no value is stored, before 700 is added.
		// For example, a stored 1200 becomes 1900, and GoldChange receives the new total.
		GameData.goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		GameData.goldCount += 700;
		Interface.GoldChange(GameData.goldCount, false, null);
	}
}

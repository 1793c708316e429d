/*
 * Bridges the game to a native Android SDK class: SDKDefine holds the build-wide verification
 * type, and SDKScript's static methods forward login, payment, logout, toolbar and role-statistics
 * calls through a shared Java class handle. The native side reports back through SDKScript's
 * instance methods, which take space-separated strings and check for a fixed number of fields.
 * These update G6SDKManage's channel and session, and then fire the success callback that
 * G6SDKManage stored on the first instance. Start creates the handle only for the two Guonei types
 * and only outside the editor, so static bridge calls need Start to have run first.
 */
using UnityEngine;


using System;
using msgmodel;

namespace obneto.game
{
	public class SDKDefine
	{
		/// <summary>
		/// Start, OnDestroy and G6SDKManage choose their paths by this value.
		/// </summary>
		public static VerfiyType SDK_Type = VerfiyType.Cymevel_Haiwai;
	}
}

public class SDKScript : MonoBehaviour {

	private static string JAVA_CLASS = "com.cymevel.sdk.GameSDK";

	/// <summary>
	/// Set only by a successful initCb; until then showToolBar and hideToolBar return without
	/// calling the SDK.
	/// </summary>
	private static bool hasInited = false;

	/// <summary>
	/// Holds the first instance to run Awake. GetInstance returns it, and G6SDKManage stores its
	/// login and logout callbacks there.
	/// </summary>
	private static SDKScript _instance;

	/// <summary>
	/// Shared by all static bridge methods, which call through it directly and so need Start to
	/// have set it.
	/// </summary>
	private static AndroidJavaClass agent;

	
	/// <summary>
	/// Mirrors the integer place codes listed above showToolBar, which itself takes a plain int.
	/// </summary>
	public enum ToolBarPlace{
		TopLeft = 0,
		TopRight = 1,
		BottomLeft = 2,
		BottomRight = 3,
		MiddleLeft = 4,
		MiddleRight = 5
	}
	
	/**
	 *view callback
	 */
	public obneto.game.LJSuccessCB successCallback;
	
	/**
	 * login in error
	 */
	public Action<String> errorCallback;
	
	/// <summary>
	/// Last focus state acted on; OnApplicationFocus compares against it to react only to changes.
	/// </summary>
	private bool isFocus = true;
	
	void Start ()
	{   
		if (obneto.game.SDKDefine.SDK_Type != msgmodel.VerfiyType.Cymevel_Guonei && obneto.game.SDKDefine.SDK_Type != msgmodel.VerfiyType.Cymevel_Guonei_WXQQ)
		{
			return;
		}
		
		Debug.Log("Start....");
		// The agent == null check keeps an existing handle when another instance starts.
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor && agent == null)
		{
			agent = new AndroidJavaClass(JAVA_CLASS);
		}
	}
	
	void Awake() {
		// Every instance persists across scene loads, but only the first becomes _instance.
		DontDestroyOnLoad(gameObject);
		
		if(_instance == null)
		_instance = this;
	}
	
	void OnDestroy(){
		if (obneto.game.SDKDefine.SDK_Type != msgmodel.VerfiyType.Cymevel_Guonei && obneto.game.SDKDefine.SDK_Type != msgmodel.VerfiyType.Cymevel_Guonei_WXQQ)
		{
			return;
		}
		
		
		Debug.Log("Destroy....");
		if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor && agent != null)
		{
			agent = null;
		}
	}
	
	public static int isFunctionSupported(string funname){
		Debug.Log("isFunctionSupported....");
		// Returns the SDK's support flag. switchAccount treats 0 as unsupported, and exitSdkCb
		// treats 1 as supported.
		return agent.CallStatic<int>("isFunctionSupported",funname);
	}

    public static void init()
    {
		// Only logs; the hasInited flag and the channel are set later by initCb.
		Debug.Log("ljguonei start init……");
    }

	/*
	 * 登录方法
	 */
	public static void login(){
		Debug.Log("login....");
		agent.CallStatic("login");
	}

	public static string GetLJGuoneiIOSChannel ()
	{
		return "";
	}
	
	public static void loginGamecenter ()
	{
	}

	public static void wxLogin ()
	{
		Debug.Log ("wxLogin....");
		agent.CallStatic ("wxLogin");
	}
	
	/*
	 * 注销
	 */
	public static void logout(){
		Debug.Log("logout....");
		
		
		agent.CallStatic("logout");
	}
	
	/*
	 * 切换账号
	 */
	public static void switchAccount(){
		// Returns without calling the SDK when it reports the feature as unsupported (0).
		if(isFunctionSupported("switchAccount")==0) return;
		Debug.Log("switchAccount....");
		agent.CallStatic("switchAccount");
	}
	
	/*
	 * 退出方法（退出SDK界面）
	 */
	public static void exitSdk(){
		Debug.Log("exitSdk....");
		agent.CallStatic("exitSdk");
	}
	
	/*
	 * 进入平台
	 */
	public static void enterPlatform(){
		Debug.Log("enterPlatform....");
		agent.CallStatic("enterPlatform");
	}
	
	/*
	 * 支付
	 * String channelProductId, String productName, String desc, int priceCent, int productCnt, 
	 * int payRate, String userId, String userName, int userLvl, int userBalance, String serverId, 
	 * String serverName,String gameOrderId
	 */
	public static void pay(string pid, string pname, string pdesc, int pprice, int pcount, int prate, string uid, 
	                string uname, int ulevel,int ubanlance,string serverId,string serverName,string ext){
		Debug.Log("pay.... pprice :" + pprice);
		// Arguments must follow the native order listed above. G6SDKManage passes the price in
		// cents, e.g. a payment of 6.00 becomes Math.Round(600.0) = 600.
		agent.CallStatic("pay",pid, pname, pdesc, pprice, pcount, prate, uid, uname, ulevel, ubanlance, serverId,serverName, ext);
	}
	
	/**
	 * int place
	 * public static final int PLACE_TOP_LEFT = 0;
	 *	public static final int PLACE_TOP_RIGHT = 1;
	 *	public static final int PLACE_BOTTOM_LEFT = 2;
	 *	public static final int PLACE_BOTTOM_RIGHT = 3;
	 *	public static final int PLACE_MIDDLE_LEFT = 4;
	 *	public static final int PLACE_MIDDLE_RIGHT = 5;
	 *  
	 */
	public static void showToolBar(int place){
		if(!hasInited) return;
		Debug.Log("showToolBar....");
		agent.CallStatic("showToolBar", place);
	}
	
	public static void hideToolBar() {
		if(!hasInited) return;
		Debug.Log("hideToolBar....");
		agent.CallStatic("hideToolBar");
	}
	/*
	 * String roleId, String roleName, int roleLevel, String serverId, String serverName, long roleCTime
	 */
	public static void createRoleStat(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName,
	                           string roleTime) {
		Debug.Log("createRoleStat....");
		agent.CallStatic("createRoleStat", RoleId, RoleName, RoleLevel, ServerId, ServerName, roleTime);
	}
	
	public static void enterGameStat(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName,
	                          string roleTime) {
		Debug.Log("enterGameStat....");
		agent.CallStatic("enterGameStat", RoleId, RoleName, RoleLevel, ServerId, ServerName, roleTime);
	}
	
	public static void recordRoleInf(string RoleId, string RoleName, string RoleLevel, string ServerId, string ServerName,
	                          string roleTime) {
		Debug.Log("recordRoleInf....");
		agent.CallStatic("recordRoleInf", RoleId, RoleName, RoleLevel, ServerId, ServerName, roleTime);
	}

	/*
	 * callback method
	 *
	 */

	/**
	 * 初始化回调
	 * 1=成功，0=失败
	 */
	public void initCb(string msg) {
		Debug.Log("initCb");
		// Messages must split into exactly status and channel. For example, "1 12" sets channel
		// 12, while "1 " yields an empty channel and leaves LJChannelid unchanged.
		if(!msg.Contains(" ")){
			return;
		}
		string[] msgs = msg.Split(' ');
		if(msgs.Length != 2){
			return;
		}
		
		string stat = msgs[0];
		string channel=msgs[1];

		if (stat.Equals("1")) {
			Debug.Log("init success!");
			hasInited = true;
			if(!String.IsNullOrEmpty(channel)){
				// int.Parse throws on a non-numeric channel.
				obneto.game.G6SDKManage.LJChannelid = int.Parse(channel);
			}
		} else {
			obneto.game.Manager.ShowMessage("Cymevel SDK Init Fail ! Try Download Again Please !");
			Debug.Log ("init fail!");
		}
		
		// Runs after both success and failure.
		obneto.game.TDGA.Start ();
	}
	
	/*
	 * 登录回调  status(1=成功，0=失败)，用户名，时间戳
	 */
	public void loginCb(string msg) {
		Debug.Log("loginCb...." + msg);
		if(!msg.Contains(" ")){
			return;
		}
		string[] msgs = msg.Split(' ');
		// Expects status, channel, username and session, e.g. "1 5 abc xyz" stores channel 5 and
		// session xyz. On failure errorCallback receives the status text.
		if(msgs.Length != 4){
			return;
		}
		
		string stat = msgs[0];
		string channel=msgs[1];
		string username = msgs[2];
		string session = msgs[3];
		
		if(stat.Equals("1")){
			LoginSuccess(channel, session, username);

		}else if(errorCallback != null){
			errorCallback(stat);
		}
	}

	/// <summary>
	/// Stores the channel (when non-empty) and the session in G6SDKManage. Then fires the pending
	/// successCallback with null arguments and shows the toolbar at place 0, top left.
	/// </summary>
	private void LoginSuccess(string channel, string session, string userid)
	{
		if(!String.IsNullOrEmpty(channel)){
			obneto.game.G6SDKManage.LJChannelid = int.Parse(channel);
		}
		
		//成功之后 会返回 用户名 ，时间戳(对应于 account 和 password)
		obneto.game.G6SDKManage.LJSession = session;
		string gameacc = obneto.game.G6SDKManage.GetGameAccount (userid);
		DoSuccessCB("LoginCb");

		SDKScript.showToolBar (0);
	}

	public void YYBLoginCb(string msg) {
		Debug.Log("YYBLoginCb...." + msg);
		if(!msg.Contains(" ")){
			return;
		}
		
		string[] msgs = msg.Split(' ');
		
		// Needs exactly eleven fields; token is stored as the session and openid is used as the
		// user id.
		if(msgs.Length != 11){
			return;
		}
		
		string stat = msgs[0];
		string chunnel=msgs[1];
		string accountType = msgs[2];
		string token = msgs[3];
		string openid = msgs[4];
		string clientId = msgs[5];
		string appId = msgs[6];
		string serviceCode = msgs[7];
		string payToken = msgs[8];
		string pfKey = msgs[9];
		string nickName = msgs[10];

		if(stat.Equals("1")){
			LoginSuccess(chunnel, token, openid);
			
		}else if(errorCallback != null){
			errorCallback(stat);
		}
	}
	
	
	public void logoutCb(string msg) {
		Debug.Log("nativeLogoutCallback....");
		// Expects the bare status, with no split; "1" fires the pending successCallback.
		if(msg.Equals("1")){
			DoSuccessCB("logoutCb");
		}else{
			obneto.game.Manager.ShowMessage("Cymevel SDK Logout Fail !");
			Debug.Log ("logout fail!");
		}
	}

	/*
	 * 切换账号回调 status(1=成功，0=失败)，用户名，时间戳
	 */
	public void switchAccountCb(string msg) {
		Debug.Log("switchAccountCb...." + msg);
		if(!msg.Contains(" ")){
			return;
		}
		string[] msgs = msg.Split(' ');
		
		if(msgs.Length != 4){
			return;
		}
		string stat = msgs[0];
		string channel = msgs[1];
		string username = msgs[2];
		string session = msgs[3];

		if(stat.Equals("1")){
			// An empty channel falls back to 0. SwithVerify sends the username as both account and
			// password, and a status other than "1" is ignored.
			int channelid = 0;
			if(!String.IsNullOrEmpty(channel)){
				channelid = int.Parse(channel);
			}

			obneto.game.G6SDKManage.SwithVerify(username,username,session, channelid);
		}
		 
	}
	
	
	/*
	 * 支付接口回调 status(1=成功，0=失败)
	 */
	public void payCb(string msg) {
		Debug.Log("payCb....");
		if(!msg.Contains(" ")){
			return;
		}
		string[] msgs = msg.Split(' ');
		
		if(msgs.Length != 2){
			return;
		}
		
		string stat = msgs[0];
		string order = msgs[1];
		
		if(stat.Equals("1")){
		}else{
			
		}
	}

	/*
	 * 执行回调
	 */
	private void DoSuccessCB(string nullMsg){
		Debug.Log (string.Concat(new object[]
			                         {
				"do unity cb",
				nullMsg,
				" successCallback is null =",
				successCallback == null
			}));
		
		// Cleared after one call, so a repeated native success cannot run the same handler twice.
		// When nothing is pending, the call only logs.
		if(successCallback != null){
			successCallback(null, null);
			successCallback = null;
		}else{
			Debug.Log (string.Format("{0} = null ", nullMsg));
		}
	}
	
	/*
	 * 退出游戏回调
	 */
	public void exitSdkCb(string msg) {
		Debug.Log("exitSdkCb...." + msg);
		// When the SDK supports logout, exit continues through logout. Otherwise the pending
		// callback, the quit handler set by G6SDKManage's Guonei logout, fires now.
		if(isFunctionSupported("logout") == 1){
			logout();
		}else{
			DoSuccessCB("exitSdkCb");
		}
		
	}

	public static SDKScript GetInstance(){
		return _instance;
	}
	
	void OnApplicationFocus (bool focus)
	{
		// Repeated reports of the same state are ignored, so the enter-game event and toolbar
		// calls run once per change.
		if (isFocus == focus)
			return;
	
		if (focus) {
			// Regaining focus raises the enter-game event and reshows the toolbar, while losing
			// focus hides it; both toolbar calls do nothing before init.
			obneto.game.Main.EnterGameEvent ();
			SDKScript.showToolBar (0);
		} else {
			hideToolBar();
		}
	
		isFocus = focus;
	}

}

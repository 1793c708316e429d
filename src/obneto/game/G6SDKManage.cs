using System;
using System.Collections.Generic;
using UnityEngine;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game.model;

namespace obneto.game
{
    public static class G6SDKManage
    {
		public const string LJCodebindingKey = "LJMessage";
		
		private const string LJAccountSplit = "@";
		
		//海外
		public const int LJ_Haiwai_Guest 	  = 0;
		public const int LJ_Haiwai_GoogleGame = 1;
		public const int LJ_Haiwai_GooglePlus = 2;
		public const int LJ_Haiwai_GoogleAuth = 3;
		public const int LJ_Haiwai_Facebook   = 4;
		public const int LJ_Haiwai_IOSGameconter   = 5;

		//国内
		public const int LJ_Guonei_QQ   		  = 6;
		public const int LJ_Guonei_WX   		  = 7;
		public const int LJ_Guonei_Gamecenter     = 9;
		public const int LJ_Guonei_General        = 8; //(这个值先别用2 不冲突就行)

		public static bool HasLJHaiwaiBinded;
		private static int _LJAccountType = -1;
		public static int LJAccountType{
			get{return _LJAccountType;}
		
		}

		private static AppsFlyerStartUp _sdkmanger;
		
		#region 初始化
		/// <summary>
		/// Appsflyer初始化
		/// </summary>
		/// <returns></returns>
		public static AppsFlyerStartUp GetAppsFlyer(){
			if (_sdkmanger == null)
			{
				GameObject go = new GameObject("AppsFlyerTrackerCallbacks");
				GameObject.DontDestroyOnLoad(go);
				_sdkmanger = go.AddComponent<AppsFlyerStartUp>();
			}
			return _sdkmanger; 
		}
		
		public static void Init(){
             
			if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
			{
                TDGA.Start ();
            }
			else if ( SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei || SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei_WXQQ)
			{
                SDKScript.init();
			}
			else
			{
                TDGA.Start ();
            }
		}

		#endregion
		
		#region 登陆
		public static void Login(VerfiyType LJPType,int loginType,LJSuccessCB callback, Action<String> errorCallback)
		{
			if (LJPType == VerfiyType.Cymevel_Haiwai)
			{
				//海外
				LoginLJHaiwaiSDK(loginType, callback, errorCallback);
			}
			else if (LJPType == VerfiyType.Cymevel_Guonei || LJPType == VerfiyType.Cymevel_Guonei_WXQQ)
			{
				//国内
				LoginLJGuoneiSDK(loginType, callback, errorCallback);
			}
		}
		
		/// <summary>
		/// 海外SDK登录
		/// </summary>
		/// <param name="callback"></param>
		private static void LoginLJHaiwaiSDK(int loginType, LJSuccessCB callback, Action<String> errorCallback)
		{
			_LJAccountType = loginType;
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			{
                //登录成功的隐藏标志	
                Manager.HideWaiting ();

				Debug.Log (string.Format ("json:{0}", json));

				string code = json.GetString ("code");
				if (code.Equals ("1")) {
					//成功之后 会返回 用户名 ，时间戳(对应于 account 和 password)
					_LJsession = json.GetString ("session");
					string gameacc = GetGameAccount (json.GetString ("accountid"));

					//查询是否绑定
					CheckIsBinded (json);

					Debug.Log (string.Format ("cymevellogin:{0} ,_LJsession:{1}, username:{2},HasLJHaiwaiBinded:{3}", json.ToStringFull (), _LJsession, gameacc, HasLJHaiwaiBinded));

					if (callback != null) {
						callback (gameacc, gameacc);
					}
				} else {
					string error = json.GetString ("error");
					Manager.ShowMessage (error);
					Debug.Log ("cymevellogin: " + json.ToStringFull () + " _LJsession:" + _LJsession);
					if (errorCallback != null) {
						errorCallback (error);
					}
				}
			});
            Manager.ShowWaiting (0);
			using (AndroidJavaClass cls = new AndroidJavaClass("com.cymevel.application.LJApplication"))
			{
				//登录界面样式 loginType
				cls.CallStatic("loginCustom", loginType);
			}
        }

		public static void CheckIsBinded(Dictionary<string, object> loginRs){
			Dictionary<string, object> bindJson  = (Dictionary<string, object>)loginRs.GetObject("bind");
			string[] bindKeys = new string[bindJson.Keys.Count];
			bindJson.Keys.CopyTo(bindKeys,0);
			for(int i=0;i<bindKeys.Length;i++){
				
				if(bindJson.GetString(bindKeys[i]).Equals("1")){
					HasLJHaiwaiBinded = true;
					return;
				}
			}
		}

		private static Dictionary<string, Dictionary<string, object>> _currencyDic;

		/// <summary>
		/// 供外部求产品价格
		/// </summary>
		/// <param name="id"></param>
		public static string GetCurrencyS(string id){
			string currency = null;
			if (SDKDefine.SDK_Type != VerfiyType.Cymevel_Haiwai)
				return currency;
			
			if (_currencyDic!=null && _currencyDic.ContainsKey(id))
			{
				Dictionary<string,object> json = (Dictionary<string,object>)_currencyDic.GetObject(id);
				currency =  json.GetString("price");
			}
			return currency;
		}
		
		/// <summary>
		/// 获取产品信息
		/// </summary>
		public static void GetProductList(){
			
			if (SDKDefine.SDK_Type != VerfiyType.Cymevel_Haiwai)
				return ;
			
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			                              {
				Debug.Log(string.Format("unity GetProductList:{0}", json.ToStringFull()));
				
				//储存返回的产品信息
				_currencyDic = new Dictionary<string, Dictionary<string, object>>();
				
				List<object> jsonArr = (List<object>)json.GetObject("data");
				for(int i=0;i<jsonArr.Count;i++)
				{
					Dictionary<string,object> jsonGot = (Dictionary<string, object>)jsonArr[i];
					_currencyDic.Add(jsonGot.GetString("sku"),jsonGot);
				}
				
			});
			using (AndroidJavaClass cls = new AndroidJavaClass("com.cymevel.application.LJApplication"))
			{
				cls.CallStatic("getProductList");
			}
		}

		public static string GetGameAccount (string platformId)
		{
			return string.Format ("{0}{1}{2}", platformId, LJAccountSplit, _LJChannelId);
		}

		//设备唯一标识
		private static string _deviceUniqueId;
		public static string GetDeviceUniqueId(){
			if (string.IsNullOrEmpty(_deviceUniqueId))
			{
				#if UNITY_IPHONE
				_deviceUniqueId = SystemInfo.deviceUniqueIdentifier;
				#else
				using (AndroidJavaClass cls = new AndroidJavaClass("com.ralratec.MainActivity"))
				{
					_deviceUniqueId = cls.CallStatic<String>("getAndroidId");
				}
				#endif
				Debug.Log("_deviceUniqueId == :" + _deviceUniqueId);
			}
			return _deviceUniqueId;
		}


		#endregion
		
		#region 登录SDK
		private static string _LJsession;
		
		/// <summary>
		/// 支付
		/// </summary>
		/// <param name="order">Order.</param>
		public static void PayLJ(ICharge iCharge,Action callback = null)
		{
            Manager.ShowWaiting(0);
            if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
			{
                //海外 
				PayLJHaiwaiSDK(iCharge, callback);
			}
			else if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei || SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei_WXQQ)
			{
                //国内 
                PayLJGuoneiSDK(iCharge,callback);
            }
        }
		
		/// <summary>
		/// 国内支付
		/// </summary>
		/// <param name="iCharge">I charge.</param>
		/// <param name="callback">Callback.</param>
		private static void PayLJGuoneiSDK(ICharge iCharge,Action callback = null)
		{
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			                              {

				Manager.HideWaiting();
				Debug.Log("PayLJGuonei: " + json.ToStringFull());
				string status = json.GetString("code");
				if(status.Equals("1")){
					string order = json.GetString("order");
					
					Debug.Log("PayLJGuonei: " + json.ToStringFull() + " order:" + order);
					if (callback != null)
					{
						callback();
					}
				}
				else
				{
					string error = json.GetString("error");
					Manager.ShowMessage(error);
				}
				
			});
			UserProfile profile = UserManager.GetUserProfile();

			string Dataparams = string.Format("{0}|{1}|{2}|{3}|{4}|", Const.ServerId, LJChannelid,profile.player_guid,GetLocalIP(),GetDeviceUniqueId());
			
			SDKScript.pay(iCharge.productIdentifier, LanguageUtil.GetText(iCharge.name), LanguageUtil.GetText(iCharge.description), (int)Math.Round(iCharge.payment * 100), 1, 1, profile.player_guid + "", profile.name,
			              1, 0, Const.ServerId + "", Const.ServerId + "", Dataparams);
        }
		
		/// <summary>
		/// 海外支付
		/// </summary>
		/// <param name="iCharge">I charge.</param>
		/// <param name="callback">Callback.</param>
		private static void PayLJHaiwaiSDK(ICharge iCharge,Action callback)
		{
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			                              {
				
				Manager.HideWaiting();
				Debug.Log("cymevelPay: " + json.ToStringFull());
				string status = json.GetString("code");
				
				if(status.Equals("1")){
					_LJsession = json.GetString("session");
					Debug.Log("cymevelPay: " + json.ToStringFull() + " _LJsession:" + _LJsession);
					if (callback != null)
					{
						callback();
					}
				}
				else
				{
					string error = json.ToStringFull();
					Manager.ShowMessage(error);
					Debug.Log("cymevelPay: " + json.ToStringFull() + " _LJsession:" + _LJsession);
				}
				
			});
			
			int payLevelType = 0; 	//支付界面 0-LJ支付充值界面 1-钻石兑换金币界面
			string levelTitle = ""; //进入下一界面的标题
			
			string uid = UserManager.GetUserProfile().player_guid+"";
			string serverid = Const.ServerId+"";
			string skuName = iCharge.productIdentifier;
			//js 回调中的{session} 在交易时传入就行（channel="",uid=,server=,sku=,）
			using (AndroidJavaClass cls = new AndroidJavaClass("com.cymevel.application.LJApplication"))
			{
				cls.CallStatic("LJPay", payLevelType,levelTitle,uid,serverid,skuName);
			}
			
		}
		
		private static void LogoutLJHaiwaiSDK()
		{
			using (AndroidJavaClass cls = new AndroidJavaClass("com.cymevel.application.LJApplication"))
			{
				cls.CallStatic("loginOut",_LJAccountType);
			}
			_LJAccountType = -1;
		}

		private static void LogoutLJGuoneiSDK(LJSuccessCB quitGame)
		{
			SDKScript.GetInstance().successCallback = quitGame;
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			                              {
				Debug.Log ("Logout: " + json.ToStringFull());
				string code = json.GetString("code");
				
				if(code.Equals("1")){
					if (quitGame != null)
					{
						quitGame(null, null);
					}
				}
				else{
					string error = json.GetString("error");
					Manager.ShowMessage(error);
					Debug.Log ("Logout guonei logout: " + json.ToStringFull());
				}
			});
			SDKScript.exitSdk ();
		}

		public static void SwithVerify(string name, string password, string session, int channel){
			string lgAcc = GetGameAccount(name);
			OSType ostype = OSType.Win;
			
			#if UNITY_ANDROID
			ostype = OSType.Android;
			#elif UNITY_IPHONE
			ostype = OSType.IOS;
			#endif
			Debug.Log ("SwithVerify os type =" +ostype);

			CSLoginVerify vmsg = new CSLoginVerify()
			{
				account=name, 
				password = password,
				verfiy_type = SDKDefine.SDK_Type,
				session = session,
				deviceId = GetDeviceUniqueId(),
				channelNum = channel,
				osType = ostype,
				region = (RegionType)PingLogic.serverPingFastId
			};
			GTCPMessage.CreatMsg(vmsg,new SCLoginVerify(),false, scMsg =>{
				
				SCLoginVerify loginVerify = (SCLoginVerify)scMsg.GetSCProtoB();
				
				string ErroMessage = string.Empty;
				if(ResponseCodeUtil.ResponseCodeMes(scMsg,loginVerify.code,out ErroMessage))
				{
					LogoutLJ(SDKDefine.SDK_Type,Manager.DoQuit);
				}else{
					Manager.ShowNewmessage(ErroMessage);
				}
			}
				,null).SendMessage();
		}
		
		public static void LogoutLJ (VerfiyType type,LJSuccessCB quitGame)
		{
			if(type == VerfiyType.Cymevel_Haiwai)
			{
				LogoutLJHaiwaiSDK();
				if (quitGame != null)
				{
					quitGame(null, null);
				}
			}
			else
			{
				LogoutLJGuoneiSDK(quitGame);
			}
		}
		
		public static string LJSession
		{
			get{return _LJsession;}
			set{_LJsession=value;}
		}

		private static int _LJChannelId;
		public static int LJChannelid
		{
			get{return _LJChannelId;}
			set{_LJChannelId=value;}
		}
		
		private static string _LJChannelName;
		#endregion
		
		#region 国内SDK
		/// <summary>
		/// 国内SDK登陆
		/// </summary>
		/// <param name="callback"></param>
		private static void LoginLJGuoneiSDK(int platformType, LJSuccessCB loginsuccessCB, Action<String> errorCallback)
		{
			SDKScript.GetInstance().successCallback=loginsuccessCB;
			SDKScript.GetInstance().errorCallback=errorCallback;
			NativeObject.RegisterCallback(LJCodebindingKey, json =>
			{
				Debug.Log(string.Format("json:{0}", json));
				string code = json.GetString("code");
				
				if (code.Equals("1"))
				{
					_LJsession = json.GetString("session");
					string gameacc = GetGameAccount(json.GetString("accountID"));
					
					Debug.Log(string.Format("cymevellogin:{0} ,_LJsession:{1}, username:{2},LJChannelid:{3}", json.ToStringFull(), _LJsession, gameacc, LJChannelid));
					
					if (loginsuccessCB != null)
					{
						loginsuccessCB(gameacc, gameacc);
					}
				}
				else
				{
					string error = json.GetString("error");
					Manager.ShowMessage(error);
					Debug.Log("cymevellogin: " + json.ToStringFull() + " _LJsession:" + _LJsession);
					
					if (errorCallback != null)
					{
						errorCallback(error);
					}
				}
			});
			
			if (platformType == LJ_Guonei_QQ ||platformType == LJ_Guonei_WX)
			{
                SDKScript.wxLogin();
			}
			else if(platformType == LJ_Guonei_Gamecenter)
			{
				SDKScript.loginGamecenter();
			}
			else
			{
				SDKScript.login();
			}
		}
		#endregion
		
		#region 硬件信息、游戏数据
		public static string GetLocalIP()
		{
			string ip = Network.player.ipAddress;
			if (string.IsNullOrEmpty(ip))
			{
				ip = "0.0.0.0";
			}
			return ip;
		}
		
		public static string GetEntergameData()
		{
			string Entervalue = "000";
			using (AndroidJavaClass cls = new AndroidJavaClass("com.ralratec.MainActivity"))
			{

				Entervalue = cls.CallStatic<String>("getEnterGameData");
			}
			
			Debug.Log("EntergameData: " + Entervalue);
			
			return Entervalue;
		}
		#endregion
		
		#region 数据统计
		public static void LoginFinishSendStatisticsSDKUserId(string idStr, string name)
		{
			//数据统计 登录UserId
			if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
				GetAppsFlyer().SetAccountId(idStr);  

			TDGA.SetAccountId (idStr);
			TDGA.SetAccountName (name, idStr);
			TDGA.BeginEndMission ("0-用户登录");
		}

		#endregion
    }
}

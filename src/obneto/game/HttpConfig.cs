/*
 * Holds process-wide HTTP settings in static fields. These are the account, game and file gateway
 * URLs, plus a string key-value store used to build the info block sent with each HttpRemoting
 * request. The gateways stay null until their setters run.
 */
using System;
using System.Collections.Generic;

namespace obneto.game
{
	public class HttpConfig
	{
		private static string _gatewayAccount;
		private static string _gatewayGame;
		private static string _gatewayFile;
		
		private static Dictionary<string,string> _config;

		static HttpConfig()
		{
			_config = new Dictionary<string, string>();
		}

		internal static string GetGatewayAccount()
		{
			return _gatewayAccount;
		}
		
		internal static string GetGatewayGame()
		{
			return _gatewayGame;
		}
		
		internal static string GetGatewayFile()
		{
			return _gatewayFile;
		}
		
		internal static void SetGateWayAccount(string gateway)
		{
			// Appends /rest to the base: a base X yields X/rest.
			string uri = gateway + "/rest";
			HttpConfig._gatewayAccount = uri;
		}
		
		/// <summary>
		/// One base sets two URLs: X gives the game gateway X/rest and the file gateway X/file.
		/// </summary>
		internal static void SetGatewayGame(string gateway)
		{
			string uri = gateway + "/rest";
			HttpConfig._gatewayGame = uri;
			
			uri = gateway + "/file";
			HttpConfig._gatewayFile = uri;
		}
		
		internal static void PrintError(object type, object code, string message)
		{
			UnityEngine.Debug.LogError(String.Format("http failed [type={0}, code={1}, message={2}]", type, code, message));
			Manager.ShowMessage(message);
		}

		public static void SetConfig(string key, string value)
		{
			_config[key] = value;
		}

		/// <summary>
		/// A missing key and a stored null both yield defaultValue.
		/// </summary>
		internal static string GetConfig(string key, string defaultValue)
		{
			string value = null;
			_config.TryGetValue(key, out value) ;
			if(value == null)
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Unset ids are sent as empty strings, and lang and debug always carry the same fixed
		/// values.
		/// </summary>
		internal static object GetAppInfo()
		{
			string platformUserId = HttpConfig.GetConfig("platformUserId" , string.Empty);
			string gameUserId = HttpConfig.GetConfig("gameUserId" , string.Empty);
			string sessionId = HttpConfig.GetConfig("sessionId" , string.Empty);
			
			Dictionary<string,object> appInfo = new Dictionary<string, object>();
			appInfo.Add("platformUserId", platformUserId);
			appInfo.Add("gameUserId", gameUserId);
			appInfo.Add("sessionId", sessionId);
			appInfo.Add("lang", "cn");
			appInfo.Add("debug", true);
			
			return appInfo;
		}
		
		/// <summary>
		/// Logs through Functions.PrintError and shows the message through Manager.ShowMessage;
		/// HttpService calls this when a request fails.
		/// </summary>
		public static void PostError(string type, int code, string message)
		{
			Functions.PrintError(String.Format("http failed [type={0}, code={1}, message={2}]", type, code, message));
			Manager.ShowMessage(message);
		}
		
	}
}

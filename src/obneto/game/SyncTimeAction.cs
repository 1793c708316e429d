/*
 * Sets TimeUtil's server time difference and time zone offset from the serverTime and timeZone
 * values in the response.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game {
	//同步服务器时间
	public class SyncTimeAction : HttpAction
	{
		bool isInit = false;
		public SyncTimeAction (string name = "SyncTimeAction") : base(name)
		{
			isInit = true;
		}

		public override void _actionSuccess()
		{
			IDictionary<string, object> data = this.GetData ();
			long netTime = 0 ;
			if (data.ContainsKey("serverTime")) {
				// serverTime must be a boxed long and timeZone a boxed int, because unboxing casts
				// need the exact type.
				netTime = (long)data["serverTime"] ;
				long diff = netTime - TimeUtil.GetCurrentServerTimeMillis();
				int offsetTimeZOne = (int)data["timeZone"];

				//初始化
				if(isInit){
					// Integer division; e.g. a diff of 1500 logs as 1.
					Debug.Log("time difference:" + diff / 1000 + "fs");
					TimeUtil.serverTimeDiff = diff ;
					TimeUtil.serverOffset = offsetTimeZOne;
				}
			}
		}
	}
}

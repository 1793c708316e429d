/*
 * Measures round-trip time by sending a ping at most once per second while started, keeping the
 * last value and a running average. It reports both as latency buckets through TDGA, outside
 * battle. Update must be called every frame; Start and Stop gate it. StartServerPing separately
 * races the gateway ping URLs for three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using obneto.game;
using obneto.game.tcp.pro;
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class PingLogic
	{
		/// <summary>
		/// ping时间
		/// </summary>
		public static int ping = 0;
		/// <summary>
		/// ping平均时间
		/// </summary>
		public static int pingAverage = 0;

		private const bool				needUpdateTD			= true;
		private const float 	   		_sendInterval 			= 1.0f;

		private static bool 			_isInit;
		private static CSPing           _csPB;
        private static SCPing           _scPB;
		private static float            _nextSendTime;
		private static bool             _sending;
		private static float            _sendTime;
		private static Action<GTCPMessage>  _sendCallback;
		private static Action           _sendTimeoutCallback;
		private static bool				_start;
		/// <summary>
		/// 下次发送td时间：为了防止掉线的情况下，td数据增加过多，所以需要做频率控制
		/// </summary>
		private static float            _td_nextSendTime;
		/// <summary>
		/// 发送td时间间隔：3分钟
		/// </summary>
		private const float 			_td_sendInterval 		= 180.0f;
		
		private static Dictionary<string, object> _td_parameters = new Dictionary<string, object>(2);

		private static void Init()
		{
			_csPB                       = new CSPing();
			_scPB                       = new SCPing();
			_sendCallback               = SendCallback;
			_sendTimeoutCallback        = SendCallbackTimeout;
		}
		
		public static void Start()
		{
			_start = true;
		}

		public static void Stop()
		{
			_start = false;
		}

		public static void Update()
		{
			if(!_start) {return;}

			if(!_isInit)
			{
				Init();
				_isInit = true;
			}

			// _sending keeps at most one ping in flight until its reply or timeout arrives; the
			// next send is scheduled from now, so sends are at least one second apart.
			if(!_sending && Time.realtimeSinceStartup >= _nextSendTime)
			{
				Send();
				_nextSendTime = Time.realtimeSinceStartup + _sendInterval;
			}
		}

		private static void Send()
		{
			_sending = true;
			_sendTime = Time.realtimeSinceStartup;

			var msg = new GTCPMessage(_csPB, _scPB);
			msg.timeout = 1.0f;
            msg.isShowWaiting = false;
			msg.SetSCCallback(_sendCallback);
			msg.SetTimeoutCallback(_sendTimeoutCallback);
			msg.SendMessage();
		}

		private static void SendCallbackTimeout()
		{
			_sending = false;
            // A timeout counts as 1000 ms, which falls in the 500-999ms bucket.
            ping = 1000;
            if (ping != 0)
            {
                // Each sample is averaged with the old average, so recent pings weigh most: an
                // average of 100 followed by a ping of 300 gives 200.
                pingAverage = (int)((pingAverage + ping) * 0.5f);
            }
            else
            {
                pingAverage = ping;
            }
			SendPing(ping);
		}

		private static void SendCallback(GTCPMessage msg)
		{
			_sending = false;
			// Elapsed real time since Send, floored to whole milliseconds: 0.0456 s gives 45.
			ping = Mathf.FloorToInt((Time.realtimeSinceStartup - _sendTime) * 1000.0f);
            if (ping != 0)
            {
                pingAverage = (int)((pingAverage + ping) * 0.5f);
            }
            else
            {
                pingAverage = ping;
            }
			SendPing(ping);
		}

		private static void SendPing(int ping)
		{
			// Skipped during battle; the next allowed time is set before the event is sent.
			if(!Manager.InBattle() && Time.realtimeSinceStartup > _td_nextSendTime)
			{
				_td_nextSendTime = Time.realtimeSinceStartup + _td_sendInterval;
				
				_td_parameters["ping"] = GetPingDesc(ping);
				_td_parameters["pingAverage"] = GetPingDesc(pingAverage);
				
				TDGA.SendEvent(_td_parameters);
			}
		}

		private static string GetPingDesc(int ping)
		{
			string desc;
			// Upper bounds are inclusive: 100 gives 000-100ms, 101 gives 100-200ms, and anything
			// over 500 gives 500-999ms.
			if(ping <= 100)
			{
				desc = "000-100ms";
			}
			else if (ping <= 200)
			{
				desc = "100-200ms";
			}
			else if (ping <= 300)
			{
				desc = "200-300ms";
			}
			else if (ping <= 400)
			{
				desc = "300-400ms";
			}
			else if (ping <= 500)
			{
				desc = "400-500ms";
			}
			else
			{
				desc = "500-999ms";
			}
			return desc;
		}

		public static void StartServerPing()
		{
			var gateway = GatewayUtil.GetGateway();
			if(gateway == null || gateway.pingURLs == null || gateway.pingURLs.Length == 0) { return; }
			Scheduler.StartCoroutin(DoServerPing(gateway.pingURLs));
		}

		/// <summary>
		/// Index into pingURLs of the first server to answer successfully; it keeps its previous
		/// value if none answer in time.
		/// </summary>
		public static int serverPingFastId = 0;

		private static IEnumerator DoServerPing(string[] servers)
		{
			WWW[] wwws = new WWW[servers.Length];
			for(int i=0; i<servers.Length; i++)
			{
				WWW www = new WWW(servers[i]);
				wwws[i] = www;
			}

			float time = Time.realtimeSinceStartup;
			bool finish = false;
			while(!finish)
			{
				// Checks requests in index order each frame, so if several finish together the
				// lowest index wins; failed requests are skipped while the others keep running.
				for(int i=0; i<servers.Length && !finish; i++)
				{
					var www = wwws[i];
					if(www.isDone && string.IsNullOrEmpty(www.error))
					{
						serverPingFastId = i;
						Debugger.Log("[server ping] server[" + i + "] ok. time = " + (Time.realtimeSinceStartup - time) + "s");
						finish = true;
					}
				}
				// After 3 s with no success the loop ends and serverPingFastId is left unchanged.
				if(Time.realtimeSinceStartup - time >= 3.0f)
				{
					Debugger.Log("[server ping] all timeout. time >= 3s");
					finish = true;
				}
				yield return null;
			}
		}
	}
}

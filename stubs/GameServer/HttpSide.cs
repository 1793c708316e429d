// The game server stand-in (not the game's server): the HTTP side, the game's ".../rest/action/action/execute" calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using msgmodel;

namespace GameServer
{
	class HttpSide
	{
		readonly List<Notice> _notices;
		readonly Action<string> _log;
		HttpListener _listener;
		// Actions the TCP side answers itself, from their parameters.
		public readonly Dictionary<string, Func<JsonObject, JsonObject>> Answers = new Dictionary<string, Func<JsonObject, JsonObject>>();

		public HttpSide(List<Notice> notices, Action<string> log)
		{
			_notices = notices;
			_log = log;
		}

		public int Start(int port)
		{
			if (port == 0)
			{
				var free = new TcpListener(IPAddress.Loopback, 0);
				free.Start();
				port = ((IPEndPoint)free.LocalEndpoint).Port;
				free.Stop();
			}
			_listener = new HttpListener();
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
			return port;
		}

		public void Stop()
		{
			_listener.Close();
		}

		void Listen()
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = _listener.GetContext();
					try
					{
						Answer(context);
					}
					catch (Exception e)
					{
						_log("http: " + e.Message);
						context.Response.StatusCode = 500;
						context.Response.Close();
					}
				}
			}
			catch (HttpListenerException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		// HttpActionQueue posts {data: [{index, name, params}, ...]} and reads {code: 200, data: [{code, message, data}, ...]}.
		void Answer(HttpListenerContext context)
		{
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			if (!context.Request.Url.AbsolutePath.EndsWith("/rest/action/action/execute"))
			{
				context.Response.StatusCode = 404;
				context.Response.Close();
				return;
			}
			var answers = new JsonArray();
			var actions = JsonNode.Parse(body)["data"] as JsonArray;
			foreach (JsonNode action in actions ?? new JsonArray()) answers.Add(Action(action));
			byte[] reply = Encoding.UTF8.GetBytes(new JsonObject { ["code"] = 200, ["message"] = "", ["data"] = answers }.ToJsonString());
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}

		// An action's answer: its own (Answers), or success with its parameters copied over; CoverNoticeAction adds the
		// cover notices of the notices file newer (startTime) than the client's coverNTime, and the newest time as
		// coverNTime, so a seen notice comes once.
		JsonNode Action(JsonNode action)
		{
			string name = (string)action["name"];
			_log("<- http " + name);
			var data = action["params"] is JsonObject parameters ? (JsonObject)parameters.DeepClone() : new JsonObject();
			Func<JsonObject, JsonObject> answer;
			if (Answers.TryGetValue(name, out answer)) return answer(data);
			if (name == "CoverNoticeAction")
			{
				int seen = data["coverNTime"] == null ? 0 : int.Parse(data["coverNTime"].ToString()), newest = seen;
				var notices = new JsonArray();
				foreach (Notice notice in _notices)
				{
					if (notice.startTime <= seen || notice.type != Notice.NoticeType.CoverNotice) continue;
					notices.Add(Convert.ToBase64String(Messages.Bytes(notice)));
					newest = Math.Max(newest, notice.startTime);
				}
				data["coverNotice"] = notices;
				data["coverNTime"] = newest;
			}
			return new JsonObject { ["code"] = 200, ["message"] = "", ["data"] = data };
		}
	}
}

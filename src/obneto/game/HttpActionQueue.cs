/*
 * Batches queued HttpActions into single posts to the game gateway's action/action/execute command
 * and dispatches the replies. Each AddAction starts a coroutine that waits one frame, so every
 * action queued before it resumes goes into one request. Later coroutines find the list empty and
 * send nothing. Batches are kept by their HttpRemoting id until _callback routes the reply back to
 * each action.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace obneto.game
{
	public class HttpActionQueue
	{
		private static string _mainService = "action/action/execute";
		private static List<HttpAction> _actions;
		private static Dictionary<string , List<HttpAction>> _batches;
		private static object _timer;
		static HttpActionQueue()
		{
			_actions = new List<HttpAction>();
			_batches = new Dictionary<string , List<HttpAction>>() ;
		}
		
		public static void AddAction(HttpAction action)
		{
			_actions.Add(action);
			Scheduler.StartCoroutin(_doStart());
		}
				
		private static IEnumerator _doStart()
		{
			yield return null;
			List<Dictionary<string, object>> data = new List<Dictionary<string, object>>();
			List<HttpAction> batch = new List<HttpAction>();
			List<HttpAction> removeList = new List<HttpAction>();
			int timeOut = 0 ;
			
			HttpRemoting rem = new HttpRemoting();
			
			int length = _actions.Count;
			for (int i = 0; i < length; i += 1)
			{
				HttpAction action = _actions[i];
				Dictionary<string, object> actionData = new Dictionary<string, object>();
				// index records each action's position in the batch; replies are matched back by
				// position, not by reading this index.
				actionData.Add("index", i);
				action._appendActionParams(actionData);
				data.Add(actionData);
				batch.Add(action);				
				
				removeList.Add(action);
				
				action._rem = rem ;
				
				// The batch uses the largest action timeout: actions with 0, 10 and 3 give 10. If
				// all are zero, Http's 5-second default stays.
				timeOut = Mathf.Max(timeOut , action.timeout) ;
			}
			
			if(batch.Count > 0)
			{
				rem.gateway = HttpConfig.GetGatewayGame();
				rem.command = _mainService;
				rem.timeout = timeOut ;
				
				Dictionary<string, object> requestObj = new Dictionary<string, object>();
				requestObj.Add("data", data);
				String id = rem.id ;
				_batches[id] = batch;
				
				rem.requestObj = requestObj;
				rem.callback = _callback;
				rem.Start();
				// Removes, by reference, exactly the actions that were sent in this batch.
				for (int i = 0; i < removeList.Count; i += 1)
				{
					_actions.Remove(removeList[i]);
				}
			}
			
		}
		
		// remoting callback
		private static void _callback(HttpRemoting rem)
		{
			// A successful reply must carry data as a list with exactly one entry per action, and
			// entry i goes to batch[i]. Otherwise, and on transport failure, every action receives
			// a made-up result with the shared code, message and null data.
			String id = rem.id;
			
			List<HttpAction> batch;
			if(!_batches.TryGetValue(id, out batch))
			{
				Functions.PrintError(string.Format("no exist batch. id = {0}", id ));
			}

			bool isRemotingSuccess = rem.IsSuccess();
			int code = rem.GetCode();
			string message = string.Empty;
			object dataArr = rem.GetData();
			
			if(isRemotingSuccess)
			{
				if(dataArr is List<object>)
				{
					List<object> objArr = dataArr as List<object>;
					if(objArr.Count == batch.Count)
					{
						// is right
					}
					else {
						message = "服务器错误\n" + "(dataArr is not Array)";
						isRemotingSuccess = false;
						code = -1;
					}
				}
				else {
					message = "服务器错误\n" + "(dataArr is not Array)";
					isRemotingSuccess = false;
					code = -1;
				}
			}
			else {
				message = rem.GetMessage();
				if(string.IsNullOrEmpty(message))
				{
					message = String.Format("服务器{0}错误", code);
				}
				
			}
			
			if(isRemotingSuccess)
			{
				List<object> objArr = dataArr as List<object>;
				for (int i = 0; i  < batch.Count ; i += 1)
				{
					HttpAction action = batch[i];
					IDictionary<string, object> actionData = (IDictionary<string, object>)objArr[i];
					action._handleActionData(actionData);
				}
			}
			else
			{
				for (int i = 0; i  < batch.Count ; i += 1)
				{
					HttpAction action = batch[i];
					Dictionary<string, object> actionData = new Dictionary<string, object>() ;
					actionData.Add("code", code);
					actionData.Add("message", message);
					actionData.Add("data", null);
					action._handleActionData(actionData);
				}
			}
			
			// The batch entry is dropped once every action in it has been notified.
			_batches.Remove(id);
		}
		
	}
}

/*
 * Typed action whose parameters come from a request object of type T. The action name is T's name
 * without its first character, plus Action, so a type named RLogin gives LoginAction.
 * _appendActionParams reads request.getJsonObj again at send time, so edits made to request after
 * construction are sent.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using obneto.game;

namespace obneto.game
{
	public class HttpActionPro <T> : HttpAction where T : AbstractRequest , new()
	{
		public T request;
		public HttpActionPro()
		{
			String cname =  typeof(T).Name;
			name = cname.Substring(1, cname.Length - 1) + "Action";
			request = new T();
			param = (IDictionary<string, object>) request.getJsonObj();
		}
		
		public override void _appendActionParams(IDictionary<string,object> param)
		{
			base._appendActionParams(param);
			param["params"] = this.request.getJsonObj ();
		}

		private static AbstractRequest _creatRequest(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}

			name = "R" + name.Substring(0, name.Length - 6);
			System.Type type = System.Type.GetType(name);
			
			if (type == null)
			{
				Functions.PrintError(string.Format("class {0} not found.", name));
				return null;
			}
			
			AbstractRequest obj = (AbstractRequest)System.Activator.CreateInstance(type);
			
			return obj;
		}
	}
}

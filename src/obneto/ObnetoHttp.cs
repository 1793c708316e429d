/*
 * Wraps one Unity WWW request started in the constructor. Callers poll isDone, then read error or
 * text, and progress only jumps from 0 to 1.
 */
using System.Text;
using UnityEngine;

namespace obneto
{
	// 一次 HTTP 请求：有请求正文(request)时 POST 它(UTF-8)，否则 GET
	public class Http
	{
		private readonly WWW _www;

		public Http(string url, string request)
		{
			_www = request == null ? new WWW(url) : new WWW(url, Encoding.UTF8.GetBytes(request));
		}

		public bool isDone
		{
			get { return _www.isDone; }
		}

		public float progress
		{
			get { return _www.isDone ? 1f : 0f; }
		}

		public string error
		{
			get { return _www.error; }
		}

		public string text
		{
			get { return _www.text; }
		}
	}
}

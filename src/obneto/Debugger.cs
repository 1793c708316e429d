/*
 * Wraps UnityEngine.Debug. The format overloads skip string.Format when no arguments are given,
 * and exceptions are appended to a message.
 */
using System;
using UnityEngine;

namespace obneto
{
	// 游戏的日志：带格式参数的 Log/LogError，异常带上说明；都交给 UnityEngine.Debug 输出
	public static class Debugger
	{
		public static void Log(object message)
		{
			Debug.Log(message);
		}

		public static void Log(string format, params object[] args)
		{
			// A lone string argument binds to this overload with an empty args array. The Length
			// check then prints it as is, so braces in it cannot throw.
			Debug.Log(args.Length == 0 ? format : string.Format(format, args));
		}

		public static void LogError(object message)
		{
			Debug.LogError(message);
		}

		public static void LogError(string format, params object[] args)
		{
			Debug.LogError(args.Length == 0 ? format : string.Format(format, args));
		}

		public static void LogException(string message, Exception e)
		{
			Debug.LogError(message + e);
		}
	}
}

// Stands in for the Unity engine (stubs/UnityEngine): the Java bridge of Android builds. There is no Java
// here: a static call goes to the stand-in registered for its Java class (a vendor SDK's Java side, stubs/SDK),
// if any, else does nothing; CallStatic<T> answers default(T).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// Java class name -> the stand-in of its static methods (method name, arguments).
		public static readonly Dictionary<string, Action<string, object[]>> standIns = new Dictionary<string, Action<string, object[]>>();

		internal string className;

		public void CallStatic(string methodName, params object[] args)
		{
			Action<string, object[]> standIn;
			if (className != null && standIns.TryGetValue(className, out standIn)) standIn(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }

		/// <summary>
		/// Nothing is released here; Unity's Dispose frees the Java object reference.
		/// </summary>
		public void Dispose() { }
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { this.className = className; }
	}
}

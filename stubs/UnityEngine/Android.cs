// Stands in for the Unity engine (stubs/UnityEngine): the Java bridge of Android builds. There is no Java
// here: calls do nothing and CallStatic<T> answers default(T).
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public void CallStatic(string methodName, params object[] args) { }

		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }

		public void Dispose() { }
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}

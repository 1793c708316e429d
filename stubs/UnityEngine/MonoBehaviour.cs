// Stands in for the Unity engine (stubs/UnityEngine): MonoBehaviour and its messages, coroutines and Invoke.
// Messages (Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy, SendMessage's) are
// found by reflection, public or private; an exception in one is logged and the frame goes on, as in Unity.
// Coroutines step in PlayerLoop.RunFrame and honour null, WaitForSeconds, WaitForEndOfFrame,
// WaitForFixedUpdate, a nested Coroutine or IEnumerator, AsyncOperation and CustomYieldInstruction
// (the base for a yieldable class of the game: it waits while keepWaiting).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableCalled, started;

		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Messages.Send(this, "Awake", null);
			}
			if (enabled && !enableCalled && !destroyed && go.activeInHierarchy)
			{
				enableCalled = true;
				Messages.Send(this, "OnEnable", null);
			}
		}

		// Stops coroutines too when the object goes inactive (not when only the behaviour is disabled).
		internal void Deactivate(bool objectInactive)
		{
			if (objectInactive) StopAllCoroutines();
			if (!enableCalled) return;
			enableCalled = false;
			Messages.Send(this, "OnDisable", null);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			PlayerLoop.coroutines.Add(co);
			co.Step(Coroutine.Started);
			return co;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var co in PlayerLoop.coroutines)
				if (co.owner == this && co.routine == routine) co.done = true;
		}

		internal void StopAllCoroutines()
		{
			foreach (var co in PlayerLoop.coroutines)
				if (co.owner == this) co.done = true;
		}

		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add(new Invocation { owner = this, method = methodName, at = Time.time + time });
		}

		public void CancelInvoke(string methodName) { PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
	}

	class Invocation
	{
		public MonoBehaviour owner;
		public string method;
		public float at;
	}

	static class Messages
	{
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (cache.TryGetValue(key, out found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
						list.Add(m);
			return cache[key] = list.ToArray();
		}

		internal static bool Has(object target, string name) { return Find(target.GetType(), name).Length > 0; }

		// Calls the method `name` of target taking no argument or one that `value` fits; false if there is none.
		internal static bool Send(object target, string name, object value)
		{
			foreach (var m in Find(target.GetType(), name))
			{
				var ps = m.GetParameters();
				if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
				if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) continue;
				var result = Call(target, m, ps.Length == 0 ? null : new[] { value });
				var routine = result as IEnumerator;
				var mb = target as MonoBehaviour;
				if (routine != null && mb != null) mb.StartCoroutine(routine);
				return true;
			}
			return false;
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	// Yield one to wait while keepWaiting is true.
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal const int Started = 0, Fixed = 1, Update = 2, EndOfFrame = 3;
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		object current;
		int frame;
		float resumeAt;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		bool Ready(int phase)
		{
			var c = current;
			if (c is WaitForEndOfFrame) return phase == EndOfFrame;
			if (c is WaitForFixedUpdate) return phase == Fixed;
			if (c is Coroutine) return ((Coroutine)c).done;
			if (c is CustomYieldInstruction) return !((CustomYieldInstruction)c).keepWaiting;
			if (c is AsyncOperation) return ((AsyncOperation)c).isDone;
			if (phase != Update || Time.frameCount == frame) return false;
			return !(c is WaitForSeconds) || Time.time >= resumeAt;
		}

		static bool Awaits(object c) { return c is Coroutine || c is CustomYieldInstruction || c is AsyncOperation; }

		// Runs the routine on to its next yield if what it waits for is over; goes on at once past a nested
		// routine, custom instruction or operation that is already done.
		internal void Step(int phase)
		{
			if (done || (phase != Started && !Ready(phase))) return;
			do
			{
				bool more;
				try
				{
					more = routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					more = false;
				}
				if (!more || owner.destroyed)
				{
					done = true;
					return;
				}
				current = routine.Current;
				frame = Time.frameCount;
				if (current is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)current).seconds;
				else if (current is IEnumerator && !(current is CustomYieldInstruction))
					current = owner.StartCoroutine((IEnumerator)current);
			}
			while (!done && Awaits(current) && Ready(phase));
		}
	}
}

// Stands in for the Unity engine (stubs/UnityEngine): the frame loop, Time, Input and Screen.
// The player program calls PlayerLoop.RunFrame() once a frame, as often as it likes (time is real time).
// A frame: scene load asked in the last frame, FixedUpdate steps (fixedDeltaTime each) to catch up with the
// time, Start before the first Update, Update, coroutines, Invoke, LateUpdate, WaitForEndOfFrame
// coroutines, then the Destroy calls that are due. Input.PressKey(key) marks a key down for the next frame;
// Application.Quit() sets PlayerLoop.quitRequested, which the player reads to end.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> destroyQueue = new List<Object>();

		public static bool quitRequested { get; internal set; }

		public static void RunFrame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			SceneManagement.SceneManager.LoadPending();
			while (Time.fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				Time.fixedTime += Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Call("FixedUpdate");
				Time.inFixedStep = false;
				StepCoroutines(Coroutine.Fixed);
			}
			Call("Update");
			StepCoroutines(Coroutine.Update);
			foreach (var i in invokes.ToArray())
			{
				if (i.owner.destroyed) invokes.Remove(i);
				else if (Time.time >= i.at)
				{
					invokes.Remove(i);
					Messages.Send(i.owner, i.method, null);
				}
			}
			Call("LateUpdate");
			StepCoroutines(Coroutine.EndOfFrame);
			var due = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (var o in due) DestroyNow(o);
		}

		// Start (once, before the first Update), then the message, for every enabled behaviour of an active object.
		static void Call(string message)
		{
			foreach (var mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				if (!mb.started)
				{
					mb.started = true;
					Messages.Send(mb, "Start", null);
					if (mb.destroyed || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				}
				Messages.Send(mb, message, null);
			}
		}

		static void StepCoroutines(int phase)
		{
			foreach (var co in coroutines.ToArray()) co.Step(phase);
			coroutines.RemoveAll(co => co.done);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			var go = o as GameObject;
			var c = o as Component;
			if (go != null)
			{
				if (go.activeInHierarchy) go.Deactivate();
				DestroyTree(go);
				go.transform.SetParentRaw(null);
			}
			else if (c is Transform) Debug.LogError("Can't destroy Transform component of '" + c.name + "'.");
			else if (c != null) DestroyComponent(c);
			else o.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
			foreach (var c in go.components.ToArray()) DestroyComponent(c);
			go.destroyed = true;
			gameObjects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				mb.Deactivate(true);
				if (mb.awoken) Messages.Send(mb, "OnDestroy", null);
				behaviours.Remove(mb);
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static float lastReal, _time, _deltaTime;
		internal static float fixedTime;
		internal static bool inFixedStep;

		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static float time { get { return inFixedStep ? fixedTime : _time; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : _deltaTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;

		// Real time since the last frame, at most a third of a second (Unity's maximumDeltaTime), scaled.
		internal static void BeginFrame()
		{
			float now = realtimeSinceStartup;
			_deltaTime = Math.Min(now - lastReal, 1f / 3f) * timeScale;
			lastReal = now;
			_time += _deltaTime;
			frameCount++;
		}
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		// For the player: the key is down during the next frame.
		public static void PressKey(KeyCode key)
		{
			lock (pressed) pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			lock (pressed)
			{
				down.Clear();
				down.UnionWith(pressed);
				pressed.Clear();
			}
		}
	}

	public enum KeyCode
	{
		Escape = 27,
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}

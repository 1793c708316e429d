/*
 * Runs coroutines for code that is not itself a MonoBehaviour, on one of two lazily made hosts: a
 * persistent object that survives scene loads and also carries the Invoker component, and a
 * per-scene object that Unity destroys with its scene, which stops its coroutines.
 */
using System;
using System.Collections;
using UnityEngine;

namespace obneto.game
{
	// 协程调度：游戏的协程跑在一个常驻(DontDestroyOnLoad)的对象上，切场景不停(它也运行 Invoker 交给主线程的回调)；
	// StartCoroutinInScene 的协程跑在当前场景的对象上，切场景时随场景一起停掉
	public class Scheduler : MonoBehaviour
	{
		private static Scheduler _dontDestroy;
		private static Scheduler _inScene;

		private static Scheduler dontDestroy
		{
			get
			{
				// Unity's overloaded bool test is also false for a destroyed object, so a host
				// that was destroyed is made again on the next access.
				if (!_dontDestroy)
				{
					var go = new GameObject("Scheduler");
					DontDestroyOnLoad(go);
					_dontDestroy = go.AddComponent<Scheduler>();
					go.AddComponent<tcp.pro.Invoker>();
				}
				return _dontDestroy;
			}
		}

		private static Scheduler inScene
		{
			get
			{
				if (!_inScene)
				{
					_inScene = new GameObject("SchedulerInScene").AddComponent<Scheduler>();
				}
				return _inScene;
			}
		}

		public static GameObject gameObjectDontDestroy
		{
			get { return dontDestroy.gameObject; }
		}

		public static Coroutine StartCoroutin(IEnumerator routine)
		{
			return dontDestroy.StartCoroutine(routine);
		}

		public static Coroutine StartCoroutinInScene(IEnumerator routine)
		{
			return inScene.StartCoroutine(routine);
		}

		public static void StopCoroutin(IEnumerator routine)
		{
			// Only stops routines started with StartCoroutin; routines on the in-scene host are
			// not reached.
			dontDestroy.StopCoroutine(routine);
		}

		// 等待 seconds 秒后调用 callback
		public static void CallWait(float seconds, Action callback)
		{
			StartCoroutin(DoCallWait(seconds, callback));
		}

		private static IEnumerator DoCallWait(float seconds, Action callback)
		{
			yield return new WaitForSeconds(seconds);
			callback();
		}
	}
}

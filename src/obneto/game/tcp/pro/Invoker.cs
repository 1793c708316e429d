/*
 * Lets any thread hand work to Unity's main thread. The work runs on the next Update of an active
 * instance, in the order it was queued.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game.tcp.pro
{
	// 把网络线程里的回调交给主线程：排进队列，由 Scheduler 的常驻对象在下一帧的 Update 里依次调用
	public class Invoker : MonoBehaviour
	{
		private static readonly List<Action> _queue = new List<Action>();

		public static void RunInMainThread(Action action)
		{
			lock (_queue)
			{
				_queue.Add(action);
			}
		}

		void Update()
		{
			Action[] actions;
			lock (_queue)
			{
				// The queue is copied and cleared inside the lock, so the actions run outside it.
				// Any action queued while the loop runs waits for the following frame.
				actions = _queue.ToArray();
				_queue.Clear();
			}
			for (int i = 0; i < actions.Length; i++)
			{
				actions[i]();
			}
		}
	}
}

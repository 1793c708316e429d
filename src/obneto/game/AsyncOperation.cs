/*
 * A one-shot coroutine wait: it suspends until SetDone is called, and it never waits again after
 * that.
 */
using UnityEngine;

namespace obneto.game
{
	// 可 yield 的等待：协程等到有人调用 SetDone 为止(如等引导或动画结束)
	public class AsyncOperation : CustomYieldInstruction
	{
		private bool _isDone;

		public void SetDone()
		{
			_isDone = true;
		}

		public override bool keepWaiting
		{
			get { return !_isDone; }
		}
	}
}

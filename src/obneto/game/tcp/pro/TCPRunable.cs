/*
 * Attaches one persistent component that forwards Unity's per-frame Update and OnDestroy to the
 * static TCP class.
 */
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class TCPRunable : MonoBehaviour
	{
		private static TCPRunable _tcpRunable;

		public static void Init()
		{
			if (_tcpRunable == null)
			{
				_tcpRunable = Scheduler.gameObjectDontDestroy.AddComponent<TCPRunable>();
			}
		}

		void Update()
		{
			TCP.Update();
		}
		
		void OnDestroy()
		{
			TCP.Destroy();
		}
	}
}

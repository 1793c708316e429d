/*
 * Tags a UI object with a mail uid for later lookup.
 */
using obneto.game.tcp.pro;
using UnityEngine;
using msgmodel;

namespace obneto.game
{
	public class GameobjBundlePitem:MonoBehaviour
	{
		public ulong pitemuid;
	}
}

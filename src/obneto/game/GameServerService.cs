/*
 * HttpService preset to post to the game gateway.
 */
using UnityEngine;

namespace obneto.game
{
	public class GameServerService : HttpService
	{
		public GameServerService()
		{
			this.SetGatewayGame();
		}
	}
}

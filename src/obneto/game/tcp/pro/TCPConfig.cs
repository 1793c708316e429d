/*
 * Holds account and game gateway endpoints; setting the game gateway also derives a file address,
 * e.g. ip "h" with port 8080 gives "h:8080/file".
 */
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class TCPConfig
	{
		private static Gateway _gatewayAccount;
		private static Gateway _gatewayGame;
		private static string _gatewayFile;

		internal static Gateway GetGatewayAccount()
		{
			return _gatewayAccount;
		}

		internal static Gateway GetGatewayGame()
		{
			return _gatewayGame;
		}

		internal static string GetGatewayFile()
		{
			return _gatewayFile;
		}

		internal static void SetGateWayAccount(Gateway gateway)
		{
			_gatewayAccount = gateway;
		}

		internal static void SetGatewayGame(Gateway gateway)
		{
			_gatewayGame = gateway;
			_gatewayFile = gateway.ip + ":" + gateway.port + "/file";
		}
	}
}

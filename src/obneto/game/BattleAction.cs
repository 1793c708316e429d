/*
 * Static helpers that each build a plain HttpAction, give it a fixed name, attach a request object
 * and the caller's callback, and start it. The create and join helpers build their request from a
 * room id. The settle helper takes a request that the caller has already built.
 */
using System;

namespace obneto.game
{
	public class BattleAction:HttpAction
	{

		public BattleAction() : base()
		{
		}

		public static void StartCreateBattleRoomAction(String roomId,Action<HttpAction> actionCallback)
		{
			// A base HttpAction is created, not a BattleAction, so no BattleAction overrides take
			// part.
			HttpAction action = new HttpAction();
			RCreateBattleRoom req = new RCreateBattleRoom();
			req.roomId = roomId;
			action.name = "CreateBattleRoomAction";
			action.param = req;
			action.callback = actionCallback;
			action.Start();
		}	

		public static void StartJoinBattleRoomAction(String roomId,Action<HttpAction> actionCallback)
		{
			HttpAction action = new HttpAction();
			RJoinBattleRoom req = new RJoinBattleRoom();
			req.roomId = roomId ;
			action.name = "JoinBattleRoomAction";
			action.param = req;
			action.callback = actionCallback;
			action.Start();
		}	

		public static void StartSettlBattleRoomAction(RSettlBattleRoom param,Action<HttpAction> actionCallback)
		{
			HttpAction action = new HttpAction();
			action.name = "StartSettlBattleRoomAction";
			action.param = param;
			action.callback = actionCallback;
			action.Start();
		}	

	}	
}

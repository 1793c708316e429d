/*
 * Tracks one fight request through matchmaking, holding the request, the server's DSCReqFight
 * reply, and callbacks for match start, battle start and match cancel. MemberWaitStart listens for
 * replies, stores each one and hands this flow to LSBattleManager.EnterBattle. _MatchStart arms a
 * one-shot cancel listener, which _BattleStart later clears. Both cancel paths, server-driven and
 * player-driven, clear the DSCStartBattle listener before raising onMatchCancel. DebugLog has an
 * empty body, so its calls have no effect.
 */
namespace obneto.game.ls {
	public class BattleFlow {
		public msgmodel.CSReqFight.Type type;

		public TeamMember teamMember;

		public msgmodel.CSReqFight request;

		public msgmodel.DSCReqFight response;

		public System.Action<BattleFlow> onMatchStart;

		public System.Action<BattleFlow> onBattleStart;

		public System.Action<BattleFlow> onMatchCancel;

		public BattleFlow()
		{
		}

		public void MemberWaitStart()
		{
			// ListenLoop keeps the handler registered across replies, so each reply overwrites
			// response until MemberWaitStop clears it.
			LSMessage.ListenLoop<msgmodel.DSCReqFight>((msgmodel.DSCReqFight resp) => 
			{
				this.response = resp;
				LSBattleManager.EnterBattle(this);
			});
		}

		public void MemberWaitStop()
		{
			LSMessage.ListenClear<msgmodel.DSCReqFight>();
		}

		public void _MatchStart()
		{
			this.DebugLog("匹配开始");
			if (this.onMatchStart != null)
			{
				this.onMatchStart.Invoke(this);
			}
			// The cancel listener is registered only after onMatchStart has run.
			this.ListenMatchCancel();
		}

		public void ListenMatchCancel()
		{
			LSMessage.ListenOnce<msgmodel.DSCCancelMatch>((msgmodel.DSCCancelMatch resp) => 
			{
				this.DebugLog("接收到匹配被动退出");
				// A server-side cancel drops the DSCStartBattle listener, so the match cannot move
				// on to battle after onMatchCancel.
				LSMessage.ListenClear<msgmodel.DSCStartBattle>();
				if (this.onMatchCancel != null)
				{
					this.onMatchCancel.Invoke(this);
				}
			}, null);
		}

		public void ActiveCancelMatch()
		{
			// This reads response, so a DSCReqFight must already have arrived through
			// MemberWaitStart; local matches are cancelled at once with no server round trip.
			if (this.response.networkType == msgmodel.NetworkType.Local)
			{
				LSBattleManager.CancelLocalBattle();
				if (this.onMatchCancel != null)
				{
					this.onMatchCancel.Invoke(this);
				}
				return;
			}
			msgmodel.UserProfile userProfile = UserManager.GetUserProfile();
			if (userProfile == null)
			{
				// With no profile there is no player_guid to send, so the cancel is dropped and
				// onMatchCancel is not raised.
				return;
			}
			this.DebugLog("匹配主动退出");
			LSMessage.Send<msgmodel.SCCancelMatch>(new msgmodel.CSCancelMatch
			{
				player_guid = userProfile.player_guid
			}, delegate(msgmodel.SCCancelMatch response)
			{
				this.DebugLog("匹配主动退出回调");
				// On the server's acknowledgement both the start listener and the passive-cancel
				// listener are removed, so a later DSCCancelMatch does not raise onMatchCancel a
				// second time.
				LSMessage.ListenClear<msgmodel.DSCStartBattle>();
				LSMessage.ListenClear<msgmodel.DSCCancelMatch>();
				if (this.onMatchCancel != null)
				{
					this.onMatchCancel.Invoke(this);
				}
			}, false);
		}

		public void _BattleStart()
		{
			this.DebugLog("战斗开始");
			// Once the battle starts, a later DSCCancelMatch is no longer acted on.
			LSMessage.ListenClear<msgmodel.DSCCancelMatch>();
			if (this.onBattleStart != null)
			{
				this.onBattleStart.Invoke(this);
			}
		}

		private void DebugLog(string msg)
		{
		}
	}
}

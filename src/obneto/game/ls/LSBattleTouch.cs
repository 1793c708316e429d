/*
 * Turns battle UI input into commands for the group the player currently controls: clicks, drags,
 * formation choices and the attack toggle. Every handler first fetches manager.groupCtrlInCtrl and
 * does nothing when it is null. Most handlers then delegate to the manager's send methods, while
 * formation clicks build a Command and send it directly through LSNetwork.
 */
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;

namespace obneto.game.ls
{
    public class LSBattleTouch {
        public LSBattleManager manager;

		/// <summary>
		/// Holds the last drag position that was sent, so repeated positions can be skipped.
		/// </summary>
		private Vector2d _dragPos;

		public LSBattleTouch()
		{
		}

		public void UIPanelClick(UnityEngine.Vector3 pos)
		{
			// The click marker is spawned even when no group is controlled, because the null check
			// only happens later in SendCommandPos.
			ParticleFields particleFields = Pools.SpawnParticleAuto(BattleLSScene.xft_guangbiao);
			particleFields.transform.position = pos;

			// World x and z become the command's 2D position, and y is dropped.
			this.SendCommandPos(new Vector2d(pos.x, pos.z), CommandPos.Type.Click, false);
		}

		public void UIPanelClick(HeroAgent hero)
		{
			GroupCtrl groupCtrlInCtrl = this.manager.groupCtrlInCtrl;
			if (groupCtrlInCtrl == null)
			{
				return;
			}
			this.manager.SendConverge(groupCtrlInCtrl, hero, false);
		}

		public virtual void UIPanelDrag(UnityEngine.Vector3 posv3, bool finish)
		{
			Vector2d vector2d = new Vector2d(posv3.x, posv3.z);
			// A drag position that has not changed is not resent. A finishing drag still sends
			// DragCancel, so the end of the drag is reported even without movement.
			if (this._dragPos != vector2d)
			{
				if (finish)
				{
					this.SendCommandPos(vector2d, CommandPos.Type.DragCancel, false);
				}
				else
				{
					this.SendCommandPos(vector2d, CommandPos.Type.Drag, false);
				}
				this._dragPos = vector2d;
			}
			else if (finish)
			{
				this.SendCommandPos(vector2d, CommandPos.Type.DragCancel, false);
			}
		}

		public void SendCommandPos(Vector2d pos, CommandPos.Type type, bool isLocal = false)
		{
			GroupCtrl groupCtrlInCtrl = this.manager.groupCtrlInCtrl;
			if (groupCtrlInCtrl == null)
			{
				return;
			}
			this.manager.SendCommandPos(groupCtrlInCtrl, pos, type, isLocal);
		}

		public void OnZhenxingClick(FormationType type)
		{
			GroupCtrl groupCtrlInCtrl = this.manager.groupCtrlInCtrl;
			if (groupCtrlInCtrl == null)
			{
				return;
			}
			Command command = new Command();
			// The command is addressed to the controlled group's uid, and the formation is sent as
			// its integer id.
			command.uid = groupCtrlInCtrl.uid;
			command.SetCommand(new CommandGroupOperation
			{
				type = CommandGroupOperation.Type.FormationClick,
				id = (int)type
			});
			LSNetwork.instance.SendCommand(command);
		}

		public void OnZhenxingDrag(FormationType type, bool finish)
		{
			GroupCtrl groupCtrlInCtrl = this.manager.groupCtrlInCtrl;
			if (groupCtrlInCtrl == null)
			{
				return;
			}
			this.manager.SendFomationCommand(groupCtrlInCtrl, type, finish, false);
		}

		public void OnGongjiChagne(bool value)
		{
			GroupCtrl groupCtrlInCtrl = this.manager.groupCtrlInCtrl;
			if (groupCtrlInCtrl == null)
			{
				return;
			}
			this.manager.SendAttackCommand(groupCtrlInCtrl, value, false);
		}
	}
}

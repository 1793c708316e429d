// The game server stand-in (not the game's server): daily tasks and achievements. A finished one (stat Complete) is
// claimed once: its reward of the game's tables (IDailyTask/ITask: rewardType and the coin/diamond/medal/item reward)
// is credited and pushed (DSCPushReward shows it), the task turns ReceiveReward; another one is refused.
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void ReceiveDailyTaskReward(Session session, CSReceiveDailyTaskReward receive)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			ResponseCode code = ResponseCode.achieve_guid_error;
			lock (_profiles)
			{
				DailyTaskData task = user.dailytasks.Find(t => t.uid == receive.taskUid);
				IDailyTask itask = task == null ? null : ProtoItemManager.getIItem<IDailyTask>(task.itemId);
				if (itask != null && task.stat != DailyTaskData.DailyTaskStat.Complete) code = ResponseCode.achieve_not_complete;
				else if (itask != null)
				{
					code = ResponseCode.success;
					task.stat = DailyTaskData.DailyTaskStat.ReceiveReward;
					PushRows(session, task);
					Grant(session, user, (RewardType)itask.rewardType, itask.coinReward, itask.diamondReward, itask.medalReward, itask.itemReward, itask.itemNum);
				}
			}
			Send(session, new SCReceiveDailyTaskReward { code = code });
		}

		[Answer]
		void ReceiveTaskReward(Session session, CSReceiveTaskReward receive)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			ResponseCode code = ResponseCode.achieve_guid_error;
			lock (_profiles)
			{
				Task task = user.tasks.Find(t => t.uid == receive.taskUid);
				ITask itask = task == null ? null : ProtoItemManager.getIItem<ITask>(task.itemId);
				if (itask != null && task.stat != Task.TaskStat.Complete) code = ResponseCode.achieve_not_complete;
				else if (itask != null)
				{
					code = ResponseCode.success;
					task.stat = Task.TaskStat.ReceiveReward;
					PushRows(session, task);
					Grant(session, user, (RewardType)itask.rewardType, itask.coinReward, itask.diamondReward, itask.medalReward, itask.itemReward, itask.itemNum);
				}
			}
			Send(session, new SCReceiveTaskReward { code = code });
		}

		// A task's reward: the amount of its reward type.
		void Grant(Session session, User user, RewardType type, int coin, int diamond, int medal, string item, int num)
		{
			int amount = type == RewardType.RewardGold ? coin : type == RewardType.RewardDiamond ? diamond : type == RewardType.RewardCup ? medal : num;
			Grant(session, user, type, item, amount);
		}
	}
}

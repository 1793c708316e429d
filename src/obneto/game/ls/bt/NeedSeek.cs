/*
 * Condition task mapping Ai.NeedSeek to Success or Failure; Ai memoizes that decision per frame
 * because making it moves the seek cooldown.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
	/// <summary>
	/// 需要追魂.
	/// </summary>
	[TaskCategory("ai")]
	public class NeedSeek : AiConditional
	{
		public NeedSeek()
		{
		}

		public override TaskStatus OnUpdate()
		{
			if (ai.NeedSeek())
			{
                return TaskStatus.Success;
			}

			return TaskStatus.Failure;
		}
	}
}

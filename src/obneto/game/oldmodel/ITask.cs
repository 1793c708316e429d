/*
 * Config row for one task: an icon, an openLevel, a requireTask string, a type code, coin, wood
 * and diamond rewards, an item reward with its count, a jump type, and a target with two target
 * values. ownerProperty is "pTasks".
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class ITask : AbstractIItem
    {
        public ITask()
        {
            this.icon = string.Empty;
            this.openLevel = 0;
            this.requireTask = string.Empty;
            this.taskType = 0;
            this.coinReward = 0;
            this.woodReward = 0;
            this.diamondReward = 0;
            this.itemReward = string.Empty;
            this.rewardNum = 0;
            this.jumpType = string.Empty;
            this.taskTarget = string.Empty;
            // The two target values differ in type: taskTargetValue1 is an int list created empty,
            // while taskTargetValue2 is a single string.
            this.taskTargetValue1 = new List<int>();
            this.taskTargetValue2 = string.Empty;
            base.ownerProperty = "pTasks";
        }

        public string icon { get; set; }

        public int openLevel { get; set; }

        public string requireTask { get; set; }

        public int taskType { get; set; }

        public int coinReward { get; set; }

        public int woodReward { get; set; }

        public int diamondReward { get; set; }

        public string itemReward { get; set; }

        public int rewardNum { get; set; }

        public string jumpType { get; set; }

        public string taskTarget { get; set; }

        public List<int> taskTargetValue1 { get; set; }

        public string taskTargetValue2 { get; set; }
    }
}

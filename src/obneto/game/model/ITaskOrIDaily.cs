/*
 * Abstract base that exposes the reward and target getters shared by achievements and daily tasks,
 * so callers can read either kind through one type. It holds no state, and every member is
 * abstract.
 */
using System.Collections.Generic;

namespace obneto.game.model {

    /// <summary>
    /// 成就(ITask)和每日任务(IDailyTask)的共同接口
    /// </summary>
    public abstract class ITaskOrIDaily {

        public abstract int GetCoin();

        public abstract int GetDiamond();

        public abstract string GetIcon();

        public abstract string GetItemId();

        public abstract int GetItemNum();

        public abstract int GetLeve();

        public abstract int GetMedal();

        public abstract int GetRewardType();

        public abstract int GetShortId();

        public abstract int GetTaskTarget();

        /// <summary>
        /// The target value comes in two forms: a list of ints and a separate string.
        /// </summary>
        public abstract List<int> GetTaskTargetValue1();

        public abstract string GetTaskTargetValue2();

    }

}

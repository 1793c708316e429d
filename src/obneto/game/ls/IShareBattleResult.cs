using System.Collections.Generic;
using obneto.game.model;

namespace obneto.game.ls
{
    /// <summary>
    /// 分享界面要显示的战斗结果 (SCBattleResult, SCSurvivalModeBatResult)
    /// </summary>
    public interface IShareBattleResult
    {
        /// <summary>分数</summary>
        string fenshu { get; }
        /// <summary>获得的荣誉</summary>
        List<IBattleHonor> honors { get; }
        /// <summary>是否吃鸡 (第一名)</summary>
        bool isChiji { get; }
        /// <summary>名次</summary>
        int mingci { get; }
    }
}

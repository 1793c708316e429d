/*
 * Lets skills and blocks share buff-granting code by exposing their list of buff parameters.
 */
using System.Collections.Generic;

namespace obneto.game.ls
{
    /// <summary>
    /// 能给英雄/小队加buff的表(技能ISkill, 机关IBlock)
    /// </summary>
    public interface IBuffParams
    {
        List<BuffParam> buffParams { get; }
    }
}

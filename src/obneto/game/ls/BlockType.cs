/*
 * Scene mechanism types 0 to 8, matching the type of the BlockAgent placed in the scene.
 */
namespace obneto.game.ls
{
    /// <summary>场景机关类型 (场景里 BlockAgent.type)</summary>
    public enum BlockType
    {
        机关_树丛 = 0,
        机关_黑洞 = 1,
        机关_温泉 = 2,
        机关_沼泽 = 3,
        机关_龙卷风 = 4,
        机关_火柱 = 5,
        机关_火墙 = 6,
        机关_飞鸡 = 7,
        机关_风口 = 8,
    }
}

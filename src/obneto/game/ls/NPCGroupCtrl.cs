namespace obneto.game.ls
{
    /// <summary>
    /// NPC 的组 (场景 boss): 不是玩家, 没有队长, 不在 groupCtrls 里, 没有组 buff
    /// </summary>
    public class NPCGroupCtrl : GroupCtrl
    {
        /// <summary>NPC 组的 uid, 玩家组从 0 开始</summary>
        public const int NPCUid = -1;

        /// <summary>
        /// Every NPC group gets uid -1, so the uid cannot tell two NPC groups apart.
        /// </summary>
        public NPCGroupCtrl()
            : base(NPCUid)
        {
        }

        public override bool hasBuffSystem { get { return false; } }
    }
}

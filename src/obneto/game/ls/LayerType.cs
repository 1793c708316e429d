namespace obneto.game.ls
{
    /// <summary>战斗物体所在的层 (GameObject.layer, 即 LSBody.Layer)</summary>
    public enum LayerType
    {
        /// <summary>
        /// Values must equal the Unity layer numbers on bodies, since contact code compares
        /// LSBody.Layer against them as int.
        /// </summary>
        Hero = 12,
        /// <summary>魂 (英雄碰到就吃)</summary>
        Hun = 13,
        /// <summary>道具 (英雄碰到加 buff)</summary>
        Prop = 15,
    }
}

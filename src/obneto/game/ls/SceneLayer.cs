namespace obneto.game.ls
{
    /// <summary>战斗场景的 NGUI 层 (BattleLSScene 的同名面板)</summary>
    public enum SceneLayer
    {
        /// <summary>
        /// Fixed values map to BattleLSScene panels; renumbering changes which panel each layer
        /// uses.
        /// </summary>
        bg_noanim = 0,
        bg_anim1 = 1,
        hero = 2,
        bg_anim2 = 3,
    }
}

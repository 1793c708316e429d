namespace obneto.game
{
    /// <summary>
    /// 界面里用的深度：遮罩(挡住点击的底板，与 UICtrl 挡触摸的底板同深度)
    /// </summary>
    public static class V
    {
        public enum Depth
        {
            /// <summary>
            /// NGUI draws lower depth first, so -20 keeps the mask under widgets of higher depth.
            /// </summary>
            Mask = -20,
        }
    }
}

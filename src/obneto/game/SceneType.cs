namespace obneto.game
{
    /// <summary>Manager.LoadLevel 的场景</summary>
    public enum SceneType
    {
        /// <summary>选服</summary>
        GATEWAY = 0,
        /// <summary>封面, 登录</summary>
        COVER = 1,
        /// <summary>主界面</summary>
        MAIN = 2,
        /// <summary>战斗</summary>
        BATTLELS = 3,
    }
}

namespace obneto.game
{
    /// <summary>
    /// 区服：账号在每个区服有自己的角色(ClientProfile.roleMap 按 areaId 存)
    /// </summary>
    public class Server
    {
        public int areaId;
    }

    public static class ServerUtil
    {
        /// <summary>
        /// 当前区服：进游戏时服务器告诉的 serverId(Const.ServerId)
        /// </summary>
        public static Server GetServer()
        {
            // Returns a new object on every call, with areaId read from Const.ServerId at that
            // moment.
            return new Server { areaId = Const.ServerId };
        }
    }
}

/*
 * Builds a share-page URL under the game gateway that carries server, player name, player id, team
 * and leader. It hands that URL, with title, text and server id, to the Android activity, which
 * shows the share menu. IUShareSDK is a lazily created singleton, and ShareGetType.None marks a
 * share without a team invite.
 */
using System;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// 分享时带的组队信息：不邀请进队伍
    /// </summary>
    public static class ShareGetType
    {
        public const int None = 0;
    }

    /// <summary>
    /// 分享：分享页的链接(游戏服务器网关下的 share 页，带玩家与队伍)，由原生层弹出分享菜单
    /// </summary>
    public class IUShareSDK
    {
        private static IUShareSDK _instance;

        public static IUShareSDK GetInstace
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new IUShareSDK();
                }
                return _instance;
            }
        }

        /// <param name="teamId">邀请进的队伍，ShareGetType.None 为不邀请</param>
        /// <param name="leaderGuid">队长</param>
        public static string GetShareURL(string name, ulong playerGuid, int teamId, ulong leaderGuid)
        {
            // Only the name is URL-escaped, and null is sent as empty; the ids are written as
            // plain decimal numbers.
            return string.Format("{0}/share?server={1}&name={2}&guid={3}&team={4}&leader={5}", HttpConfig.GetGatewayGame(),
                Const.ServerId, Uri.EscapeDataString(name ?? string.Empty), playerGuid, teamId, leaderGuid);
        }

        public void ShowShareMenuOnWebpage(int serverId, string name, ulong playerGuid, string text, string title, int teamId, ulong leaderGuid)
        {
            // The serverId argument goes only to the native call, while the URL always uses
            // Const.ServerId.
            string url = GetShareURL(name, playerGuid, teamId, leaderGuid);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ralratec.MainActivity"))
            {
                jc.CallStatic("shareWebpage", url, title, text, serverId);
            }
        }
    }
}

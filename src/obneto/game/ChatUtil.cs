/*
 * Treats a chat message as a system message only when it is on chat_broadcast, has a zero
 * from_guid and has a positive textid.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public static class ChatUtil
    {
        /// <summary>
        /// 是游戏系统消息
        /// </summary>
        public static bool IsGMContent(this ChatContent data)
        {
            if (data.channel_id == ChatChannel.chat_broadcast && data.from_guid== 0 && data.textid > 0)
                return true;
            return false;
        }
    }
}

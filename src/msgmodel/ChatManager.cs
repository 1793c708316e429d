/*
 * Keeps recent chat lines per channel in capped queues and notifies the interface as lines arrive.
 * AddClientChat finds the queue through GetQueue: either the current UserProfile's queue or the
 * static friend queue. It then trims the queue to the GetMax cap, flags the channel in _hasNew,
 * and fires the callbacks unless the line is history. GetAllHasNew returns a snapshot and clears
 * the flag, and ClearQueue empties a channel and sets the flag again. Callbacks belong to the
 * lazily created singleton, while the queues and flags are static.
 */
using System;
using System.Collections.Generic;
using obneto.game;

namespace msgmodel
{
    /// <summary>
    /// 客户端的聊天记录：广播、大厅、作战各存在玩家信息的队列里(UserProfile.Broadcast/AllMessage/TeamMessage)，
    /// 好友的存在这里；每个频道最多存 xxxMax 条，旧的先丢。界面按频道取全部记录(旧的在前)，同时得知有没有新的。
    /// </summary>
    public class ChatManager
    {
        /// <summary>
        /// GetMax picks one of these caps; chat_all and any unlisted channel value use
        /// allMessageMax.
        /// </summary>
        public const int broadcastMax = 20;
        public const int allMessageMax = 50;
        public const int friendMessageMax = 50;
        public const int teamMessageMax = 30;

        private static ChatManager _instance;
        /// <summary>
        /// Held here rather than on the profile, so friend lines are stored even when no profile is
        /// loaded.
        /// </summary>
        private static Queue<ChatContent> _friendMessage = new Queue<ChatContent>();
        /// <summary>
        /// This is a set, so many arrivals before the next read leave a single flag.
        /// </summary>
        private static HashSet<ChatChannel> _hasNew = new HashSet<ChatChannel>();

        private Action<ChatContent> _mainShowCallback;//主界面显示最新的一条
        private Action<ChatContent> _showAddCallback;//每来一条

        public static ChatManager GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ChatManager();
            }
            return _instance;
        }

        public void SetMainShowCallback(Action<ChatContent> callback)
        {
            _mainShowCallback = callback;
        }

        public void SetShowAddCallback(Action<ChatContent> callback)
        {
            _showAddCallback = callback;
        }

        /// <summary>
        /// 登录后拉取的广播历史
        /// </summary>
        public static void AddClientChat(List<ChatContent> chats)
        {
            if (chats == null)
            {
                return;
            }
            for (int i = 0; i < chats.Count; i++)
            {
                // Items go through in list order, so the last one in the list ends up newest in
                // the queue.
                AddClientChat(chats[i], true);
            }
        }

        /// <param name="isHistory">历史记录：只存，不通知界面</param>
        public static void AddClientChat(ChatContent chat, bool isHistory)
        {
            // chat must not be null. When no profile is loaded, a non-friend line is dropped and
            // its channel is not flagged.
            Queue<ChatContent> queue = GetQueue(chat.channel_id);
            if (queue == null)
            {
                return;
            }
            queue.Enqueue(chat);
            // Trims from the old end: a broadcast queue holding 20 lines that receives a 21st
            // dequeues once and is back at 20.
            while (queue.Count > GetMax(chat.channel_id))
            {
                queue.Dequeue();
            }
            // History lines are flagged as well, so lines loaded at login report isAnyNew on the
            // next read.
            _hasNew.Add(chat.channel_id);

            ChatManager manager = GetInstance();
            if (isHistory)
            {
                return;
            }
            if (manager._showAddCallback != null)
            {
                manager._showAddCallback(chat);
            }
            // Team lines reach only the per-line callback.
            if (chat.channel_id != ChatChannel.chat_team && manager._mainShowCallback != null)
            {
                manager._mainShowCallback(chat);
            }
        }

        /// <summary>
        /// 频道的全部记录(旧的在前)；isAnyNew：上次取过之后有没有来新的
        /// </summary>
        public static ChatContent[] GetAllHasNew(ChatChannel channel, out bool isAnyNew)
        {
            // Remove reads and clears the flag in one step, so a second call with nothing new in
            // between reports false.
            isAnyNew = _hasNew.Remove(channel);
            Queue<ChatContent> queue = GetQueue(channel);
            // ToArray copies the queue oldest first. The result is null for a non-friend channel
            // when no profile is loaded.
            return queue == null ? null : queue.ToArray();
        }

        public static void ClearQueue(ChatChannel channel)
        {
            Queue<ChatContent> queue = GetQueue(channel);
            // An already empty queue is left unflagged. Otherwise the flag tells the next reader
            // that the contents changed.
            if (queue != null && queue.Count > 0)
            {
                queue.Clear();
                _hasNew.Add(channel);
            }
        }

        static Queue<ChatContent> GetQueue(ChatChannel channel)
        {
            if (channel == ChatChannel.chat_friend)
            {
                return _friendMessage;
            }
            UserProfile user = UserManager.GetUserProfile();
            if (user == null)
            {
                return null;
            }
            switch (channel)
            {
                case ChatChannel.chat_broadcast:
                    return user.Broadcast;
                case ChatChannel.chat_team:
                    return user.TeamMessage;
                default:
                    return user.AllMessage;
            }
        }

        static int GetMax(ChatChannel channel)
        {
            switch (channel)
            {
                case ChatChannel.chat_broadcast:
                    return broadcastMax;
                case ChatChannel.chat_friend:
                    return friendMessageMax;
                case ChatChannel.chat_team:
                    return teamMessageMax;
                default:
                    return allMessageMax;
            }
        }
    }
}

/*
 * Tracks friends going online or offline. OnReceive looks the friend up by uid in the user
 * profile, writes the new online state onto that entry, then calls each callback registered
 * through AddListener with the raw message. Callbacks are kept in a static list shared by all
 * instances, so a registered listener stays until RemoveListener is called with the same delegate.
 */
using System;
using System.Collections.Generic;
using msgmodel;

namespace obneto.game.tcp.pro 
{
    /// <summary>
    /// 推送好友上线或注销
    /// </summary>
    public class DSCFriendOnlineMessage : DSCListener<DSCFriendOnline>
    {
        public override uint p_msgId
        {
            get
            {
                return 587263661;//DSCFriendOnline 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCFriendOnline"; 
            }
        }

        static List<Action<DSCFriendOnline>> friendListener = new List<Action<DSCFriendOnline>>();

        public override void OnReceive(DSCFriendOnline pro)
        {
            msgmodel.UserProfile user = UserManager.GetUserProfile();
            ulong friendid = pro.uid;
            Friend guidfriend =  user.GetPFriendsItem(friendid);
            if (guidfriend == null)
            {
                // A uid that is not in the friend list is ignored, and no listener is notified.
                return;
            }
            //修改用户的朋友的状态
            guidfriend.onlineState = pro.online;
            int guidfriendListenerCount = friendListener.Count;
            for (int i = 0; i < guidfriendListenerCount; i++)
            {
                Action<DSCFriendOnline> action = friendListener[i];
                action(pro);
            }
        }

        public static void AddListener(Action<DSCFriendOnline> action)
        {
            if (action != null)
            {
                friendListener.Add(action);
            }            
        }

        public static void RemoveListener(Action<DSCFriendOnline> action)
        {
            friendListener.Remove(action);
        }
    }
}

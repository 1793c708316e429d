/*
 * Applies user updates from the server. OnReceive passes the user data to UserManager.UpdateUser,
 * calls every listener in the static list with the same data, then checks which fields are marked
 * as specified. A ladder change sets UIMain.NeedUpdateLadder, and any gold, diamond or cup change
 * raises IsUpdateMoney and starts a coroutine that clears it again after one yield.
 */
using System.Collections.Generic;
using System;
using msgmodel;

namespace obneto.game.tcp.pro
{



    /// <summary>
    /// got user updata
    /// </summary>
    public class DSCUserBaseMessage : DSCListener<DSCUserBase>
    {
        /// <summary>
        /// Static and shared by all instances; null actions are never added, and listeners stay
        /// registered until RemoveUserbaseListener is called.
        /// </summary>
        private static List<Action<User>> listenter = new List<Action<User>>();
        public static bool IsUpdateMoney = false;
        /// <summary>
        /// 添加服务器数据监听
        /// </summary>
        /// <param name="action"></param>
        public static void AddUserbaseListener(Action<User> action)
        {
            if (action != null)
            {
                listenter.Add(action);
            }
        }
        /// <summary>
        /// 移除服务器数据监听
        /// </summary>
        /// <param name="action"></param>
        public static void RemoveUserbaseListener(Action<User> action)
        {
            listenter.Remove(action);
        }

        public override uint p_msgId
        {
            get
            {
                return 3426950921u;//DSCUserBase 
            }
        }

        public override string p_typeName
        {
            get 
            { 
                return "DSCUserBase";
            }
        }

        public override void OnReceive(DSCUserBase pro)
        {
            UserManager.UpdateUser(pro.user);
            int listenerCount = listenter.Count;
            if (listenerCount > 0)
            {
                for (int i = 0; i < listenerCount; i++)
                {
                    listenter[i](pro.user);
                }
            }
            OnChangeUserpro(pro.user);
        }

        /// <summary>
        /// 消息处理
        /// </summary>
        /// <param name="userNew"></param>
        private void OnChangeUserpro(User userNew)
        {
            UserProfile userOld = UserManager.GetUserProfile();

            //段位

            if (userNew.ladderIdSpecified)
            {
                UIMain.NeedUpdateLadder = true;
            }

            if (userNew.goldSpecified || userNew.diamondSpecified || userNew.cupSpecified)
            {
                IsUpdateMoney = true;
                Scheduler.StartCoroutin(ResetUpdate());
            }
        }

        System.Collections.IEnumerator ResetUpdate()
        {
            // The flag is cleared only after the coroutine resumes from yield return null, which
            // under Unity's coroutine runner is the next frame.
            yield return null;
            IsUpdateMoney = false;
        }
    }
}

/*
 * Wraps GTCPMessage and the generated SC listeners so battle code can send requests and subscribe
 * to server pushes by message type. A request either goes out with no reply handling, or carries a
 * response template with success and timeout callbacks that both end in the same caller callback.
 * Listeners are looked up by type through SCMessageGen; when none is registered, the listen and
 * clear calls do nothing.
 */
using System;
using ProtoBuf;
using obneto.game.tcp.pro;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗用的收发协议: 请求 (可带回复回调, 超时回调收到 null) 和服务器推送的监听
    /// </summary>
    public static class LSMessage
    {
        /// <summary>
        /// 只发不等回复
        /// </summary>
        public static void Send(IProtoObject request)
        {
            GTCPMessage.CreatMsg(request).SendMessage();
        }

        /// <summary>
        /// 发请求, 收到回复 TResp 时回调; 超时回调 null
        /// </summary>
        public static void Send<TResp>(IProtoObject request, Action<TResp> callback = null, bool showWaiting = false)
            where TResp : class, IProtoObject, new()
        {
            // A fresh TResp is passed as the expected reply type. The success path casts with as,
            // so a reply of another type also arrives as null, and callers have to treat null as
            // either a timeout or a mismatch.
            GTCPMessage.CreatMsg(request, new TResp(), showWaiting, (msg) =>
            {
                if (callback != null)
                {
                    callback(msg.GetSCProtoB() as TResp);
                }
            }, () =>
            {
                if (callback != null)
                {
                    callback(null);
                }
            }).SendMessage();
        }

        /// <summary>
        /// 等一次推送 T; 给了超时回调时, 超时或没连上就回调它
        /// </summary>
        public static void ListenOnce<T>(Action<T> callback, Action timeoutCallback = null)
            where T : IProtoObject, new()
        {
            DSCListener<T> listener = GetListener<T>();
            if (listener != null)
            {
                // Count 1 asks the listener for a single call; ListenLoop passes -1 for no limit.
                listener.SetCallback(callback, 1, timeoutCallback);
            }
        }

        /// <summary>
        /// 每次推送 T 都回调, 直到 ListenClear
        /// </summary>
        public static void ListenLoop<T>(Action<T> callback)
            where T : IProtoObject, new()
        {
            DSCListener<T> listener = GetListener<T>();
            if (listener != null)
            {
                listener.SetCallback(callback, -1);
            }
        }

        public static void ListenClear<T>()
            where T : IProtoObject, new()
        {
            DSCListener<T> listener = GetListener<T>();
            if (listener != null)
            {
                listener.ClearCallback();
            }
        }

        private static DSCListener<T> GetListener<T>()
            where T : IProtoObject, new()
        {
            DSCListener listener;
            if (SCMessageGen.TryGetDSCListener(typeof(T), out listener))
            {
                // as gives null when the registered listener is of another generic type, and
                // callers treat that the same as no listener.
                return listener as DSCListener<T>;
            }
            return null;
        }
    }
}

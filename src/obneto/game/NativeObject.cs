/*
 * Maps string keys to callbacks that take a json dictionary; OnMessage calls whichever callback is
 * registered for the key of an arriving native message.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace obneto.game
{
    /// <summary>
    /// 原生层(Android/iOS SDK、网络状态)回调的登记处：按 key 登记，原生消息到达时按 key 调用
    /// (回调参数为消息的 json 内容)
    /// </summary>
    public static class NativeObject
    {
        static readonly Dictionary<string, Action<Dictionary<string, object>>> _callbacks = new Dictionary<string, Action<Dictionary<string, object>>>();

        public static void RegisterCallback(string key, Action<Dictionary<string, object>> callback)
        {
            // Registering a key again replaces the earlier callback instead of adding a second
            // one.
            _callbacks[key] = callback;
        }

        //不带内容的通知(如 "unreachable" 网络不可达)
        public static void RegisterIdCallback(string id, Action callback)
        {
            // Ids share the table with keys, so an id and a key with the same text overwrite each
            // other.
            _callbacks[id] = json => callback();
        }

        //原生消息到达(原生层按名字发来，如 SDK 的回答)：调用 key 下登记的回调
        public static void OnMessage(string key, Dictionary<string, object> json)
        {
            Action<Dictionary<string, object>> callback;
            if (_callbacks.TryGetValue(key, out callback))
            {
                callback(json);
            }
        }
    }
}

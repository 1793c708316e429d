// Stands in for the receiver of the native (Android/iOS) side's messages (NativeObject): no native side runs
// here, so the callbacks registered for a message key or id are kept and never called.
using System;
using System.Collections.Generic;

namespace obneto.game
{
    public static class NativeObject
    {
        private static readonly Dictionary<string, Action<Dictionary<string, object>>> _callbacks = new Dictionary<string, Action<Dictionary<string, object>>>();
        private static readonly Dictionary<string, Action> _idCallbacks = new Dictionary<string, Action>();

        public static void RegisterCallback(string key, Action<Dictionary<string, object>> callback)
        {
            _callbacks[key] = callback;
        }

        public static void RegisterIdCallback(string id, Action callback)
        {
            _idCallbacks[id] = callback;
        }
    }
}

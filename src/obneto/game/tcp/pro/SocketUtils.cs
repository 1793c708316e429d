/*
 * Socket helpers. GetIPv6IfNeed picks the address family from the address text.
 * onConnectUnreachable exposes a callback that native code triggers by the id "unreachable"; the
 * native hook is registered with NativeObject the first time the property is read or written.
 */
using System;
using System.Runtime;
using UnityEngine;
using System.Net.Sockets;
using ProtoBuf;

namespace obneto.game.tcp.pro
{
    public class SocketUtils
    {
        //供游戏修改
        public static void GetIPv6IfNeed(string ip, out string newIp, out AddressFamily newIpType)
        {
            newIp = ip;
            newIpType = AddressFamily.InterNetwork;
            try
            {
                string newServerIp = ip;
                // A colon marks the address as IPv6: "::1" gives InterNetworkV6, while a dotted
                // IPv4 address or a host name keeps InterNetwork. The address text is never
                // changed.
                if (!string.IsNullOrEmpty(newServerIp) && newServerIp.Contains(":"))
                {
                    newIp = newServerIp;
                    newIpType = AddressFamily.InterNetworkV6;
                }
            }
            catch (Exception e)
            {
                Debugger.LogError("GetIPv6 error:" + e);
            }
        }

        static Action _onConnectUnreachable;
        public static Action onConnectUnreachable
        {
            get
            {
                if (!_hasStartNotifier)
                {
                    connectReachStartNotifier();
                }
                return _onConnectUnreachable;
            }
            set
            {
                if (!_hasStartNotifier)
                {
                    connectReachStartNotifier();
                }
                _onConnectUnreachable = value;
            }
        }

        private static bool _hasStartNotifier = false;
        private static void connectReachStartNotifier()
        {
            if (_hasStartNotifier)
            {
                return;
            }
            // The flag makes registration happen once, however many times the property is used.
            _hasStartNotifier = true;
            NativeObject.RegisterIdCallback("unreachable", unreachableCallback);
        }

        private static void unreachableCallback()
        {
            // Reads through the property, which returns the current delegate; nothing runs when
            // none is set.
            if (onConnectUnreachable != null)
            {
                onConnectUnreachable();
            }
        }
    }
}

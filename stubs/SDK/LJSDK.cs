// Stands in for the LJ ("LJ_3rdSDK" Android/iOS) login and payment SDK that the game's files use: its names, and
// its Java side as far as the overseas login and payment go; the plugin's SDKScript and SDKDefine are in src. The SDK
// is reached only through the engine's Java bridge (AndroidJavaClass); it answers the way the SDK does, as a native
// message the game's NativeObject registry hands to the "LJMessage" callback. There is no sign-in service here: the
// overseas login (LJApplication.loginCustom) signs the guest style in as this machine's guest (the same account on
// every start, bound to nothing) and answers the other styles (Google, Facebook) "not signed in" (code 0). The other
// calls go unanswered. There is no store here: a payment (LJApplication.LJPay, the overseas SDK) is answered "not
// paid" (code 0). A test that wants a payment made sets LJApplication.pays: the next LJPay is answered paid (code 1).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace obneto.game
{
    /// <summary>The SDK's answer to a login or logout: account and token.</summary>
    public delegate void LJSuccessCB(string account, string token);

    /// <summary>The SDK's login styles, with the numbers G6SDKManage gives them (LJ_Haiwai_*, LJ_Guonei_*).</summary>
    public enum LJLoginType
    {
        login_type_guest = 0,
        login_type_google = 1,
        login_type_facebook = 4,
        login_type_gamecenter = 5,
        login_type_qq = 6,
        login_type_wxqq = 7,
        login_type_ixinhuang = 8
    }

    /// <summary>The Java class com.cymevel.application.LJApplication: the overseas login and payment.</summary>
    public static class LJApplication
    {
        public static bool pays;

#pragma warning disable CA2255 // a stand-in registers itself with the engine's Java bridge when the stubs load
        [ModuleInitializer]
        internal static void Register()
        {
            AndroidJavaObject.standIns["com.cymevel.application.LJApplication"] = (method, args) =>
            {
                Dictionary<string, object> json;
                if (method == "loginCustom" && (int)args[0] == (int)LJLoginType.login_type_guest)
                    json = new Dictionary<string, object> { { "code", "1" }, { "accountid", "guest-" + Environment.MachineName },
                        { "session", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString() }, { "bind", new Dictionary<string, object>() } };
                else if (method == "loginCustom")
                    json = new Dictionary<string, object> { { "code", "0" }, { "error", "not signed in" } };
                else if (method == "LJPay")
                {
                    json = new Dictionary<string, object> { { "code", pays ? "1" : "0" } };
                    if (!pays) json["error"] = "not paid";
                    pays = false;
                }
                else return;
                // as UnitySendMessage does: the game's receiver found by its name
                Type.GetType("obneto.game.NativeObject, Game").GetMethod("OnMessage").Invoke(null, new object[] { "LJMessage", json });
            };
        }
#pragma warning restore CA2255
    }
}

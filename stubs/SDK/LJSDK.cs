// Stands in for the LJ ("LJ_3rdSDK" Android/iOS) login and payment SDK that the game's files use: its names, and
// its Java side as far as payment goes; the plugin's SDKScript and SDKDefine are in src. The SDK is reached only
// through the engine's Java bridge (AndroidJavaClass). Login and the other calls go unanswered: not logged in.
// There is no store here: a payment (LJApplication.LJPay, the overseas SDK) is answered "not paid" (code 0), the way
// the SDK answers, as a native message the game's NativeObject registry hands to the "LJMessage" callback. A test
// that wants a payment made sets LJApplication.pays: the next LJPay is answered paid (code 1).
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

    /// <summary>The Java class com.cymevel.application.LJApplication: payment only.</summary>
    public static class LJApplication
    {
        public static bool pays;

#pragma warning disable CA2255 // a stand-in registers itself with the engine's Java bridge when the stubs load
        [ModuleInitializer]
        internal static void Register()
        {
            AndroidJavaObject.standIns["com.cymevel.application.LJApplication"] = (method, args) =>
            {
                if (method != "LJPay") return;
                var json = new Dictionary<string, object> { { "code", pays ? "1" : "0" } };
                if (!pays) json["error"] = "not paid";
                pays = false;
                // as UnitySendMessage does: the game's receiver found by its name
                Type.GetType("obneto.game.NativeObject, Game").GetMethod("OnMessage").Invoke(null, new object[] { "LJMessage", json });
            };
        }
#pragma warning restore CA2255
    }
}

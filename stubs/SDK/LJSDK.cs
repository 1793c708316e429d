// Stands in for the names of the LJ ("LJ_3rdSDK" Android/iOS) login and payment SDK that the game's files
// use; the plugin's SDKScript and SDKDefine are in src. The SDK itself is reached only through
// AndroidJavaClass, which the engine stand-in runs as no-ops: no login and no payment ever completes here.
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
}

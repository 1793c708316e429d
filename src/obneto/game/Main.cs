/*
 * Boot script: copies the inspector switches into global settings and creates the persistent FPS
 * counter and SDK component. It then loads the language data, waits for bundle initialisation,
 * picks a gateway and loads the gateway scene.
 */
using System.Collections;
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game
{
    /// <summary>
    /// 启动场景上的脚本: 设置开关, 建常驻对象(Scheduler/FPSCounter/SDKScript), 初始化SDK, 读语言,
    /// 初始化资源包, 选网关, 然后进入网关场景
    /// </summary>
    public class Main : MonoBehaviour
    {
        public bool isDebug = true;
        public bool isReview = false;
        public VerfiyType sdkType = VerfiyType.NOSDK;

        IEnumerator Start()
        {
            App.isDebug = isDebug;
            Const.IsReview = isReview;
            SDKDefine.SDK_Type = sdkType;

            FPSCounter.Create();
            Scheduler.gameObjectDontDestroy.AddComponent<SDKScript>();
            G6SDKManage.Init();

            LanguageUtil.LoadLocallangdata();

            // Waiting here makes GatewayUtil and the gateway scene start only after bundle
            // initialisation has finished.
            yield return Scheduler.StartCoroutin(Bundle.InitializeCo());

            GatewayUtil.Init();
            Manager.LoadLevel(SceneType.GATEWAY);
        }

        /// <summary>
        /// 回到游戏(SDK的前台回调): 已登录时上报进入游戏
        /// </summary>
        public static void EnterGameEvent()
        {
            UserProfile user = UserManager.GetUserProfile();
            if (user == null)
                return;
            // Only the two domestic SDK types report. The player id, server id and time are sent
            // as strings, with the server id filling two fields.
            if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei || SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei_WXQQ)
            {
                SDKScript.enterGameStat(user.player_guid + "", user.name, "1", Const.ServerId + "", Const.ServerId + "", TimeUtil.GetCurrentServerTimeMillis() + "");
            }
        }
    }
}

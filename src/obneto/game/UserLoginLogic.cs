using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.IO;
using msgmodel;
using obneto.game.tcp.pro;
using obneto.game.model;
using obneto.game.ls;

namespace obneto.game
{
    public class UserLoginLogic
    {
        UIRootLoading _loading;

        public UserLoginLogic()
        {
        }

        public void CreateLoading(Transform loadingNode)
        {
            if (_loading == null)
            {
                _loading = UIRootLoading.Create("uiroot_loading_fengmian");
                if (loadingNode)
                {
                    _loading.noNeedFade = true;
                    XLUITools.ResetParent(loadingNode.transform, _loading.transform);
                    NGUITools.SetChildLayer(loadingNode, 11);
                }
            }
        }

        public void Start(string name, string password)
        {
            Scheduler.StartCoroutin(Login(name, password));
        }

        public void StartLJ_Login(int loginType, VerfiyType verfiyType)
        {
            G6SDKManage.Login(verfiyType, loginType,
            (string nameS, string passwordS) =>
            {
                Scheduler.StartCoroutin(Login(nameS, passwordS));
            },
            (string msg) =>
            {
                _loginFail(msg);
            });
        }

        private void SetProgress(float value, float add, float time)
        {
            if (_loading)
            {
                _loading.SetProgress((value + add) * 0.5f, time);
            }
        }

        private void _loginFail(int errorCode)
        {
            Debug.Log("loginFail. errorCode = " + errorCode);
            _loginFail(ls.LSData.Local("网络连接失败提示"));
        }

        private void _loginFail(string msg)
        {
            if (_loading)
            {
                _loading.Hide();
            }
            Manager.ShowMessage(msg);
            TCP.ConnectAccountServer(true);
        }

        private void _loginSuccess()
        {
            UserManager.EnterGame(_loading);
        }

        private IEnumerator Login(string name, string password)
        {
            if (_loading)
            {
                yield return Scheduler.StartCoroutin(_loading.ShowCo());
            }
            SetProgress(0, 0, 0);
            GTCPMessage.CreatMsg(
                new CSLogin { version = "1.2.0.0" },
                new SCLogin(),
                false,
                (GTCPMessage scMsg) =>
                {
                    SCLogin scPB = (SCLogin)scMsg.GetSCProtoB();

                    string tip = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, scPB.code, out tip))
                    {
                        LoginVerify(name, password);
                    }
                    else if (scPB.code == ResponseCode.version_err)
                    {
                        ClientUpdateManger.UpdateClient();
                        _loginFail(tip);
                    }
                    else
                    {
                        _loginFail(tip);
                    }
                },
                () =>
                {
                    _loginFail(1);
                }).SendMessage();
        }

        private void LoginVerify(string name, string password)
        {
            SetProgress(0, .2f, .1f);
            OSType osType = OSType.Win;
#if UNITY_ANDROID
            osType = OSType.Android;
#elif UNITY_IOS
            osType = OSType.IOS;
#endif
            Debug.Log("os type =" + osType);
            G6SDKManage.GetProductList();
            CSLoginVerify msg = new CSLoginVerify { account = name, password = password, verfiy_type = SDKDefine.SDK_Type, osType = osType, region = (RegionType)PingLogic.serverPingFastId };
            if (SDKDefine.SDK_Type != VerfiyType.NOSDK)
            {
                msg.session = G6SDKManage.LJSession;
                msg.deviceId = G6SDKManage.GetDeviceUniqueId();
                msg.channelNum = G6SDKManage.LJChannelid;
            }
            GTCPMessage.CreatMsg(
                msg,
                new SCLoginVerify(),
                false,
                (GTCPMessage scMsg) =>
                {
                    SCLoginVerify scPB = (SCLoginVerify)scMsg.GetSCProtoB();
                    string tip = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, scPB.code, out tip))
                    {
                        UsernameUtil.SetUsername(name, password);
                        GatewayUtil.SetGameway(scPB.gateway_ip, scPB.gateway_port);

                        TCP.ConnectGameServer(false, () =>
                        {
                            EnterGame(scPB.player_guid, scPB.last_where);
                            PingLogic.Start();
                        });
                    }
                    else
                    {
                        _loginFail(tip);
                    }
                },
                () =>
                {
                    _loginFail(2);
                }).SendMessage();
        }

        private void EnterGame(ulong player_guid, int last_where)
        {
            SetProgress(0.2f, .3f, .2f);
            GTCPMessage.CreatMsg(
                new CSEnterGame { player_guid = player_guid, param2 = last_where },
                new SCEnterGame(),
                false,
                (GTCPMessage scMsg) =>
                {
                    SCEnterGame scPB = (SCEnterGame)scMsg.GetSCProtoB();

                    string tip = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, scPB.code, out tip))
                    {
                        LoadPlayerData(scPB.player_guid);
                    }
                    else
                    {
                        UsernameUtil.SetUsername(null, null);
                        _loginFail(tip);
                    }
                },
                () =>
                {
                    _loginFail(3);
                }).SendMessage();
        }

        private void LoadPlayerData(ulong player_guid)
        {
            SetProgress(0.5f, .5f, .4f);
            GTCPMessage.CreatMsg(
                new CSLoadPlayerData { player_guid = player_guid, load_type = 1, lang = Const.Language },
                new SCLoadPlayerData(),
                false,
                (GTCPMessage scMsg) =>
                {
                    SCLoadPlayerData scPB = (SCLoadPlayerData)scMsg.GetSCProtoB();

                    if (scPB.user_data != null)
                    {
                        User user = scPB.user_data;

                        UserManager.SetUser(user);
                        LanguageUtil.UpdateLocallangdata();
                        Debug.Log("LoadPlayerData success. name: " + user.name + ", lang: " + Const.Language);

                        #region 统计
                        if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei || SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei_WXQQ)
                        {
                            if (scPB.type == 0)
                            {
                                SDKScript.createRoleStat(user.player_guid + "", user.name, "1", Const.ServerId + "", Const.ServerId + "", TimeUtil.GetCurrentServerTimeMillis() + "");
                            }
                            SDKScript.enterGameStat(user.player_guid + "", user.name, "1", Const.ServerId + "", Const.ServerId + "", TimeUtil.GetCurrentServerTimeMillis() + "");
                        }
                        #endregion

                        MoreGame.Init();
                        MoreGame.Reg();

                        _loginSuccess();
                    }
                    else
                    {
                        UsernameUtil.SetUsername(null, null);
                        _loginFail(4);
                    }
                },
                () =>
                {
                    _loginFail(5);
                }).SendMessage();
        }
    }
}

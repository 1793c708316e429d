/*
 * Turns a UI button into a sender of one player-related server request: follow, unfollow, like,
 * search by id, chat profile lookup or team invite. InitBMSButton adds or reuses the component,
 * wires its click handler and stores the target id, request type and optional callbacks. A click
 * goes through DoSendMsg, which picks the request builder by ReqType. Each builder fills a request
 * from the current user's profile id and targetUid and sends it. Most also register a reply
 * handler that passes the decoded reply to sucCallback and, for follow, unfollow and like, calls
 * failCallback and shows the server message on failure.
 */
using UnityEngine;
using System;
using obneto.game.tcp.pro;
using msgmodel;
using ProtoBuf;
using Debug = UnityEngine.Debug;

namespace obneto.game
{
    public class ButtonMsgSub : MonoBehaviour
    {
        /// <summary>
        /// Request type codes matched by the switch in DoSendMsg; any other ReqType value only logs
        /// a message and sends nothing.
        /// </summary>
        public const int MsgFollow = 0;
        public const int MsgCancelFollow = 1;
        public const int MsgLike = 2;
        public const int MsgSearchUID = 3;
        public const int MsgChaterInfo = 4;
        public const int MsgTeamInvite = 5;

		/// <summary>
		/// Starts at -1, which matches no request type, so a click before a type is set only logs.
		/// </summary>
		public int ReqType = -1;
        /// <summary>
        /// Server id of the target player; follow, unfollow and like refuse to send when it is 0 or
        /// equals the current user's id.
        /// </summary>
        public ulong targetUid = 0;

        /// <summary>
        /// Receives the decoded reply; it is checked for null before each call, so leaving it unset
        /// is allowed.
        /// </summary>
        public Action<IExtensible> sucCallback = null;
        /// <summary>
        /// Receives the clicked GameObject when a follow, unfollow or like reply reports failure.
        /// </summary>
        public Action<GameObject> failCallback = null;
        public const string LikeIcon = "tb_zan";
        public const string HasLikeIcon = "tb_zan_ban";

        /// <summary>
        /// Overwrites all four fields, so a null argument clears an earlier callback, unlike
        /// InitBMSButton. It does not wire a click handler.
        /// </summary>
        public void AddButtonMsgSub(ulong uid, Action<IExtensible> suc, Action<GameObject> fail,int type)
        {
            this.targetUid = uid;
            this.sucCallback = suc;
            this.failCallback = fail;
            this.ReqType = type;
        }
        /// <summary>
        /// Replaces any earlier onClick handler on the object's UIEventListener. Null callbacks
        /// keep the ones already stored, so a reused button keeps its old callbacks unless new ones
        /// are passed.
        /// </summary>
        public static void InitBMSButton(GameObject go, ulong targetuid, int type, Action<IExtensible> sucCB = null, Action<GameObject> filCB = null)
        {
            ButtonMsgSub bms = go.GetComponent<ButtonMsgSub>();
            if (bms == null)
            {
                bms = go.AddComponent<ButtonMsgSub>();
            }
            UIEventListener.Get(go).onClick = bms.ButtonSearchplayeruidClick;
            bms.targetUid = targetuid;
            bms.ReqType = type;
            if (sucCB != null)
            {
                bms.sucCallback = sucCB;
            }
            if (filCB != null)
            {
                bms.failCallback = filCB;
            }
        }
        void ButtonSearchplayeruidClick(GameObject go)
        {
            // Reads the component from the clicked object; InitBMSButton wires the handler on that
            // same object, so this is the same instance.
            ButtonMsgSub bms = go.GetComponent<ButtonMsgSub>();
            bms.DoSendMsg(go);
        }
        public void DoSendMsg(GameObject go)
        {
            switch (this.ReqType)
            {
                case MsgFollow:
                    DoFollowUser(go);
                    break;
                case MsgCancelFollow:
                    DoCancelfollowUser(go);
                    break;
                case MsgLike:
                    DoLikeUser(go);
                    break;
                case MsgSearchUID:
                    DoSearchplayerByUid(go);
                    break;
                case MsgChaterInfo:
                    DoChaterInfoByUid(go);
                    break;
                case MsgTeamInvite:
                    DoTeamInvite(go);
                    break;
                default:
                    Debug.Log("ButtonRequestSub type wrong:" + ReqType);
                    break;
            }
        }

        /// <summary>
        /// Sends no reply object and registers no handler, so neither callback ever runs for this
        /// type.
        /// </summary>
        void DoTeamInvite(GameObject go)
        {
            CSInviteJoinTeam csmsg = new CSInviteJoinTeam()
            {
                leaderGuid = UserManager.GetUserProfile().player_guid,
                beInvitedGuid = targetUid
            };
            GTCPMessage.CreatMsg(csmsg).SendMessage();
        }

		void DoChaterInfoByUid(GameObject go)
		{
			CSChatPlayerInfo csmsg = new CSChatPlayerInfo
			{
				player_guid = UserManager.GetUserProfile().player_guid,
				from_guid = targetUid
			};

			SCChatPlayerInfo scmsg = new SCChatPlayerInfo();
			// The reply goes to sucCallback without any response code check.
			GTCPMessage.CreatMsg(csmsg, scmsg, true, delegate(GTCPMessage scGtcpMsg) 
				{
					SCChatPlayerInfo info = scGtcpMsg.GetSCProtoB() as SCChatPlayerInfo;
					if(sucCallback != null)
						sucCallback(info);
					
				}).SendMessage();
		}
		
		void DoSearchplayerByUid(GameObject go)
		{
			CSSearchUser csmsg = new CSSearchUser
			{
				player_guid = UserManager.GetUserProfile().player_guid,
                searchguid = targetUid
			};
			SCSearchUser scmsg = new SCSearchUser();
			GTCPMessage.CreatMsg(csmsg, scmsg, true, delegate(GTCPMessage scGtcpMsg) 
			{
				SCSearchUser info = scGtcpMsg.GetSCProtoB() as SCSearchUser;
                string mes = string.Empty;
                // On success with a null seatchuser, no callback runs and nothing is shown; on
                // failure only the message is shown, because this type never calls failCallback.
                if (ResponseCodeUtil.ResponseCodeMes(scGtcpMsg, info.code, out mes))
                {
                    if (info.seatchuser != null)
                    {
                        if (sucCallback != null)
                            sucCallback(info);
                    }
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
			}).SendMessage();
		}
        void DoFollowUser(GameObject go)
        {
            // An unset target or the user's own id only logs an error; nothing is sent and no
            // callback runs.
            if (targetUid == 0)
            {
                Debug.LogError("targetuid = 0 ");
                return;
            }
            if (UserManager.GetUserProfile().player_guid == targetUid)
			{
                Debug.LogError("can't follow self!");
                return;
			}
            CSFollow csmsg = new CSFollow
			{
				player_guid = UserManager.GetUserProfile().player_guid,
                follow_guid = targetUid
			};
            SCFollow scmsg = new SCFollow();
			GTCPMessage.CreatMsg(csmsg, scmsg, true, delegate(GTCPMessage scGtcpMsg) 
			{
                SCFollow info = scGtcpMsg.GetSCProtoB() as SCFollow;
                string mes = string.Empty;
                // ResponseCodeMes decides success from the reply code and fills mes for the
                // failure branch. There, failCallback runs before the message is shown.
                if (ResponseCodeUtil.ResponseCodeMes(scGtcpMsg, info.code, out mes))
                {
                    if (sucCallback != null)
                        sucCallback(info);
				}
                else
                {
                    if (failCallback != null)
                        failCallback(go);
                    Manager.ShowNewmessage(mes);
                }
			}).SendMessage();
        }

        /// <summary>
        /// Uses the same guards and reply handling as DoFollowUser, but the request carries the
        /// target in friendUid.
        /// </summary>
        void DoCancelfollowUser(GameObject go)
        {
            if (targetUid == 0)
			{
			    Debug.LogError("targetuid = 0");
			    return;    
			}
            if (UserManager.GetUserProfile().player_guid == targetUid)
            {
                Debug.LogError("can't canelfollow self");
                return;
            }
            CSFollowCancel csmsg = new CSFollowCancel()
            {
                player_guid = UserManager.GetUserProfile().player_guid,
                friendUid = targetUid
            };
            SCFollowCancel scmsg = new SCFollowCancel();
            GTCPMessage.CreatMsg(csmsg, scmsg, true, delegate (GTCPMessage scGtcpMsg)
            {
                SCFollowCancel info = scGtcpMsg.GetSCProtoB() as SCFollowCancel;
                string mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scGtcpMsg, info.code, out mes))
                {
                    if (sucCallback != null)
                        sucCallback(info);
                }
                else
                {
                    if (failCallback != null)
                        failCallback(go);
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();

        }
        void DoLikeUser(GameObject go)
        {
            if (targetUid == 0)
            {
                Debug.LogError("uid = 0");
                return;
            }
            // Same self check as in follow, with the operands in the other order.
            if (targetUid == UserManager.GetUserProfile().player_guid)
			{
                Debug.LogError("can't like u self");
                return;
			}
			CSLike csmsg = new CSLike
			{
				player_guid = UserManager.GetUserProfile().player_guid,
                targetguid = targetUid
			};
            SCLike scmsg = new SCLike();

			GTCPMessage.CreatMsg(csmsg, scmsg, true, delegate(GTCPMessage scGtcpMsg) 
			{
                SCLike info = scGtcpMsg.GetSCProtoB() as SCLike ;
                string mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scGtcpMsg, info.code, out mes))
                {
                    if (sucCallback != null)
                        sucCallback(info);
				}
                else
                {
                    if (failCallback != null)
                        failCallback(go);
                    Manager.ShowNewmessage(mes);
                }

			}).SendMessage();
            
        }

    }
}

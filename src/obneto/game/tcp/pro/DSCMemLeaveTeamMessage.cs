/*
 * Handles a member leaving the team. On a success code it searches the local team list for the
 * leaving guid and, for the first match, posts a team-system chat line with that member's name.
 * Any other code, including target_refuse, produces no action.
 */
using System;
using System.Collections.Generic;
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 队员离开队伍
    /// </summary>
    public class DSCMemLeaveTeamMessage : DSCListener<DSCMemLeaveTeam>
    {
        public override uint p_msgId
        {
            get
            {
                return 2526752552;//DSCMemLeaveTeam 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCMemLeaveTeam";
            }
        }

        public override void OnReceive(DSCMemLeaveTeam obj)
        {
            if (obj.code == ResponseCode.success)
            {
                UserProfile user = UserManager.GetUserProfile();
                // The team list is only read here; this handler does not remove the leaving member
                // from it.
                List<TeamPlayer> teams = user.teamPlayers;
                ulong guid = obj.leaveGuid;
                for (int i = 0; i < teams.Count; i++)
                {
                    TeamPlayer tp = teams[i];
                    if (tp.playerGuid == guid)
                    {
                        // The name comes from the local team entry rather than the message, so a
                        // guid that is missing from the list produces no chat line.
                        string contents = LanguageUtil.GetFormatText("{0}退出了队伍", tp.playerName);
                        //玩家离开队伍--系统消息通知
                        ChatContent chat = new ChatContent()
                        {
                            chat_content = contents,
                            chat_guid = (ulong)UnityEngine.Random.Range(1, int.MaxValue),
                            teamId = user.teamId,
                            isTeamSystem = true,
                            channel_id = ChatChannel.chat_team
                        };
                        ChatManager.AddClientChat(chat, false);
                        break;
                    }
                }
            }
            else if (obj.code == ResponseCode.target_refuse)
            {
            }
        }
    }
}

/*
 * Handles status updates for a player the team leader invited. On a success code it copies the
 * reported status onto the matching friend entry and onto every matching recent-fight entry, then
 * posts a local team-system chat line saying the invitee joined. Any other code causes no action.
 */
using System;
using System.Collections.Generic;
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 队长邀请玩家,玩家状态通知
    /// </summary>
    public class DSCInviteJoinTeamMessage : DSCListener<DSCInviteJoinTeam>
    {
        public override uint p_msgId
        {
            get
            {
                return 1055496021;//DSCInviteJoinTeam 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCInviteJoinTeam"; 
            }
        }

        public override void OnReceive(DSCInviteJoinTeam scPB)
        {
            if (scPB.code == ResponseCode.success)
            {
                UserProfile user = UserManager.GetUserProfile();
                Friend friend = user.GetPFriendsItem(scPB.beInvitedGuid);
                if (friend != null)
                {
                    friend.onlineState = scPB.status;
                }
                List<LatelyFightPlayer> player = user.latelyFightPlayer;
                // The loop does not stop at the first match, so every recent-fight entry with the
                // invitee's uid is updated.
                for (int i = 0; i < player.Count; i++)
                {
                    LatelyFightPlayer p = player[i];
                    if (p.uid == scPB.beInvitedGuid)
                    {
                        p.status = scPB.status;
                    }
                }

                List<TeamPlayer> teams = user.teamPlayers;
                string name = scPB.beInvitedName;
                string content = LanguageUtil.GetFormatText("{0}进入了队伍", name);
                // Random.Range with integer bounds excludes the upper bound, so the chat id falls
                // between 1 and int.MaxValue - 1; the line goes to the team channel of the user's
                // current team.
                ChatContent chat = new ChatContent()
                {
                    chat_content = content,
                    chat_guid = (ulong)UnityEngine.Random.Range(1, int.MaxValue),
                    teamId = user.teamId,
                    isTeamSystem = true,
                    channel_id = ChatChannel.chat_team
                };
                ChatManager.AddClientChat(chat, false);
            }
        }

    }
}

/*
 * Handles a team leader kicking a member. If the kicked guid is the local player, it shows a
 * notice, empties the local team list, switches the main UI center view back when the main UI
 * exists, and runs KickCallback if one is set. Otherwise it posts a team-system chat line naming
 * the kicked member.
 */
using System;
using System.Collections.Generic;
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 队长踢人
    /// </summary>
    public class DSCLeaderKickMemberMessage : DSCListener<DSCLeaderKickMember>
    {
        /// <summary>
        /// Static hook shared by all instances; it runs only when the local player is the one
        /// kicked.
        /// </summary>
        public static Action KickCallback;
        public override uint p_msgId
        {
            get
            {
                return 1534532006;//DSCLeaderKickMember 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLeaderKickMember";
            }
        }

        public override void OnReceive(DSCLeaderKickMember pro)
        {
            UserProfile user = UserManager.GetUserProfile();
            if (pro.beKickMemGuid == user.player_guid)
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("您被踢出了队伍，请重新组队"));

                user.teamPlayers.Clear();

                if (UIMain.GetUIMain() != null)
                {
                    UIMain.GetUIMain().UpdateCenterShow(UIMain.CenterOP.backClickview);
                }

                if (KickCallback != null)
                {
                    KickCallback();
                }
            }
            else
            {
                List<TeamPlayer> teams = user.teamPlayers;
                ulong guid = pro.beKickMemGuid;
                // Only the first team entry with the kicked guid gets a chat line; if none
                // matches, nothing is posted and the team list is left unchanged.
                for (int i = 0; i < teams.Count; i++)
                {
                    TeamPlayer tp = teams[i];
                    if (tp.playerGuid == guid)
                    {
                        string contents = LanguageUtil.GetFormatText("{0}被踢出队伍", tp.playerName);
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
        }
    }
}

/*
 * Handles a friend's invitation to join a team: when the message and its leader are both present
 * and the local player is online, it opens the invitation popup for that leader and team id.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 好友带队伍信息
    /// </summary>
    public class DSCFriendInviteJoinTeamMessage : DSCListener<DSCFriendInviteJoinTeam>
    {
        public override uint p_msgId
        {
            get
            {
                return 733708632;//DSCFriendInviteJoinTeam 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCFriendInviteJoinTeam";
            }
        }

        public override void OnReceive(DSCFriendInviteJoinTeam pro)
        {
            if (pro != null)
            {
                if (pro.leader != null)
                {
                    UserProfile user = UserManager.GetUserProfile();
                    //用户是否在线
                    if (user.playerState != OnlineStat.online)
                    {
                        // Any player state other than online drops the invitation without showing
                        // a popup.
                        return;
                    }
                    UIInvitedJoin.Create(pro.leader, pro.teamId).Show();
                }
            }
        }
    }
}

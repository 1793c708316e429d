/*
 * Replaces the local team id and member list with the server's values, then picks a UI path. A
 * team id of -1 or a null or empty member list means no team, and the grid view is shown if the
 * team-ready view is active; otherwise the team-ready view refreshes its members.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 返回队伍信息
    /// </summary>
    public class DSCTeamMemInfoMessage : DSCListener<DSCTeamMemInfo>
    {
        public override uint p_msgId
        {
            get
            {
                return 382155183;//DSCTeamMemInfo 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCTeamMemInfo";
            }
        }

        public override void OnReceive(DSCTeamMemInfo pro)
        {
            if (pro != null)
            {
                UserProfile user = UserManager.GetUserProfile();
                user.teamId = pro.teamId;
                user.teamPlayers = pro.teamInfo;
                if (pro.teamId == -1 || pro.teamInfo == null || pro.teamInfo.Count == 0)
                {
                    // This cast requires the dictionary to hold a UITeamBattleReady under the key
                    // teambattleready.
                    UITeamBattleReady mainview = (UITeamBattleReady)MainView.MainViewDic["teambattleready"];
                    if (UIMain.GetUIMain() != null && mainview.gameObject.activeSelf)
                    {
                        UIMain.GetUIMain().UpdateCenterShow(UIMain.CenterOP.showGridview);
                    }
                }
                else
                {
                    UITeamBattleReady.OnUpdateTeamMems();
                }
            }
        }
    }
}

/*
 * Replaces the user profile's recent-fight player list with the list the message carries; a null
 * message or a null list is ignored, so the previous list is kept.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 返回最近战斗
    /// </summary>
    public class DSCLatelyFightPlayerMessage : DSCListener<DSCLatelyFightPlayer>
    {
        public override uint p_msgId
        {
            get
            {
                return 846106352;//DSCLatelyFightPlayer 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLatelyFightPlayer"; 
            }
        }

        public override void OnReceive(DSCLatelyFightPlayer obj)
        {
            if (obj != null && obj.player_data != null)
            {
                UserManager.GetUserProfile().latelyFightPlayer = obj.player_data;
            }
        }
    }
}

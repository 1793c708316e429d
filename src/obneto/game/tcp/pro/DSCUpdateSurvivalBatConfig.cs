/*
 * Stores the survival battle config from each message on the user profile, replacing the previous
 * sSurvivalBatConfig reference as is, with no null check or merge.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 更新生存战配置信息
    /// </summary>
    public class DSCUpdateSurvivalBatConfigMessage : DSCListener<DSCUpdateSurvivalBatConfig>
    {
        public override uint p_msgId
        {
            get
            {
                return 741294812;//DSCUpdateSurvivalBatConfig 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCUpdateSurvivalBatConfig";
            }
        }

        public override void OnReceive(DSCUpdateSurvivalBatConfig pro)
        {
            UserManager.GetUserProfile().sSurvivalBatConfig = pro.sBatConfig;
        }
    }
}

/*
 * Stores the legion base data and member list from the message in the user profile through
 * SetLegionData, then asks UIMain to refresh its legion data; with no user profile nothing
 * happens.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 发送军团基础信息和成员列表
    /// </summary>
    public class DSCLegionMemInfoMessage : DSCListener<DSCLegionMemInfo>
    {
        public override uint p_msgId
        {
            get
            {
                return 3544342312;//DSCLegionMemInfo 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLegionMemInfo";
            }
        }

        public override void OnReceive(DSCLegionMemInfo pro)
        {
            UserProfile user = UserManager.GetUserProfile();
            if (user != null)
            {
                user.SetLegionData(pro.baseData, pro.memInfos);
                UIMain.UpdateLegionData();
            }
        }
    }
}

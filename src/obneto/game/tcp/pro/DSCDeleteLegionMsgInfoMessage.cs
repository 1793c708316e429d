/*
 * Supplies the DSCListener base with the id and type name for DSCDeleteLegionMsgInfo messages; no
 * receive handling is overridden in this class.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 删除一个军团信息
    /// </summary>
    public class DSCDeleteLegionMsgInfoMessage : DSCListener<DSCDeleteLegionMsgInfo>
    {
        public override uint p_msgId
        {
            get
            {
                return 392487125;//DSCDeleteLegionMsgInfo 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCDeleteLegionMsgInfo";
            }
        }
    }
}

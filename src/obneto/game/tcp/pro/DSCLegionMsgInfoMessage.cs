/*
 * Supplies the DSCListener base with the id and type name for DSCLegionMsgInfo messages; it adds
 * no receive handling of its own.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 军团信息
    /// </summary>
    public class DSCLegionMsgInfoMessage : DSCListener<DSCLegionMsgInfo>
    {
        public override uint p_msgId
        {
            get
            {
                return 156216651;//DSCLegionMsgInfo 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLegionMsgInfo";
            }
        }
    }
}

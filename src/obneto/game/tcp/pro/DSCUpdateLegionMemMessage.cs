using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 更新一名成员信息
    /// </summary>
    public class DSCUpdateLegionMemMessage : DSCListener<DSCUpdateLegionMem>
    {
        /// <summary>
        /// Id and type name tag DSCUpdateLegionMem; no OnReceive override, so base handling
        /// applies.
        /// </summary>
        public override uint p_msgId
        {
            get
            {
                return 246487073;//DSCUpdateLegionMem 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCUpdateLegionMem";
            }
        }
    }
}

/*
 * Supplies the DSCListener base with the numeric id and type name for DSCAddLegionMem messages; no
 * receive handling is overridden here.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 添加一名军团成员
    /// </summary>
    public class DSCAddLegionMemMessage : DSCListener<DSCAddLegionMem>
    {
        public override uint p_msgId
        {
            get
            {
                return 432606687;//DSCAddLegionMem 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCAddLegionMem";
            }
        }
    }
}

/*
 * Supplies the DSCListener base with the id and type name for DSCRemoveLegionMem messages; it
 * overrides no receive handling.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 删除一名军团成员
    /// </summary>
    public class DSCRemoveLegionMemMessage : DSCListener<DSCRemoveLegionMem>
    {
        public override uint p_msgId
        {
            get
            {
                return 2755868380;//DSCRemoveLegionMem 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCRemoveLegionMem";
            }
        }
    }
}

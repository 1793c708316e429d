/*
 * Supplies the DSCListener base with the id and type name for DSCEditLegionBase messages; it adds
 * no receive logic of its own.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 编辑军团信息
    /// </summary>
    public class DSCEditLegionBaseMessage : DSCListener<DSCEditLegionBase>
    {
        public override uint p_msgId
        {
            get
            {
                return 327375914;//DSCEditLegionBase 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCEditLegionBase";
            }
        }
    }
}

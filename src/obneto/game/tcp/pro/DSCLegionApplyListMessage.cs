/*
 * Gives the DSCListener base the numeric id and type name for DSCLegionApplyList messages; no
 * receive handling is overridden in this class.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 军团申请列表
    /// </summary>
    public class DSCLegionApplyListMessage : DSCListener<DSCLegionApplyList>
    {
        public override uint p_msgId
        {
            get
            {
                return 3502130074;//DSCLegionApplyList 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLegionApplyList";
            }
        }
    }
}

using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 更改一条军团信息
    /// </summary>
    public class DSCUpdateLegionMsgMessage : DSCListener<DSCUpdateLegionMsg>
    {
        /// <summary>
        /// Id and name must stay in step; DSCListener's default receive handling is used.
        /// </summary>
        public override uint p_msgId
        {
            get
            {
                return 246484523;//DSCUpdateLegionMsg 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCUpdateLegionMsg";
            }
        }
    }
}

using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// manager fight succeed, waitting fight comming message
    /// </summary>
    public class DSCReqFightMessage : DSCListener<DSCReqFight>
    {
        /// <summary>
        /// Id paired with the name below; without an OnReceive override the base handles this
        /// message.
        /// </summary>
        public override uint p_msgId
        {
            get
            {
                return 1893562599;//DSCReqFight 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCReqFight";
            }
        }
    }
}

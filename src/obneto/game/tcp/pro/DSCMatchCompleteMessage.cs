using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// got notice for fight comming go in battle
    /// </summary>
    public class DSCMatchCompleteMessage : DSCListener<DSCMatchComplete>
    {
        /// <summary>
        /// Id and type name must change together; no OnReceive override, so base handling applies.
        /// </summary>
        public override uint p_msgId
        {
            get
            {
                return 836518742;//DSCMatchComplete 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCMatchComplete";
            }
        }
    }
}

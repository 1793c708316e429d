/*
 * Gives the DSCListener base the numeric id and type name for DSCCancelMatch messages; it adds no
 * receive handling of its own.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// manager cancled fight
    /// </summary>
    public class DSCCancelMatchMessage : DSCListener<DSCCancelMatch>
    {
        public override uint p_msgId
        {
            get
            {
                return 717744950;//DSCCancelMatch 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCCancelMatch";
            }
        }
    }
}

/*
 * Gives the DSCListener base the numeric id and type name for DSCFrames messages; no receive
 * handling is overridden in this class.
 */
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// got new frame data
    /// </summary>
    public class DSCFramesMessage : DSCListener<DSCFrames>
    {
        public override uint p_msgId
        {
            get
            {
                return 2150141823;//DSCFrames 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCFrames";
            }
        }
    }
}

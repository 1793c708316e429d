/*
 * Gives the DSCListener base the numeric id and type name for DSCStartBattle messages; no receive
 * handling is overridden in this class.
 */
using msgmodel;

namespace obneto.game.tcp.pro 
{
    /// <summary>
    /// start battle set
    /// </summary>
    public class DSCStartBattleMessage : obneto.game.tcp.pro.DSCListener<DSCStartBattle>
    {
        public override uint p_msgId
        {
            get
            {
                return 2001730047;//DSCStartBattle 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCStartBattle";
            }
        }
    }
}

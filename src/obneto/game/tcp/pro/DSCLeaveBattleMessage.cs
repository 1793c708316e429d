/*
 * Reacts to a leave-battle message by calling LSBattleManager.Leave(false), but only while
 * Manager.curType is SceneType.BATTLELS; in any other scene the message is ignored.
 */
using msgmodel;
using obneto.game.ls;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// this message come from ls for manager leave battle
    /// </summary>
    public class DSCLeaveBattleMessage : DSCListener<DSCLeaveBattle>
    {
        public override uint p_msgId
        {
            get
            {
                return 3350175656;//DSCLeaveBattle 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCLeaveBattle"; 
            }
        }

        public override void OnReceive(DSCLeaveBattle obj)
        {
            if (Manager.curType == SceneType.BATTLELS)
            {
                // The receipt is logged before the leave call runs.
                Debugger.Log("receive DSCLeaveBattleMessage.");
                LSBattleManager.Leave(false);
            }
        }
    }
}

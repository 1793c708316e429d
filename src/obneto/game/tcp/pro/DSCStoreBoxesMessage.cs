/*
 * Supplies the id and type name for DSCStoreBoxes and overrides OnReceive with an empty body, so a
 * received message causes no action here; the class carries the Obsolete attribute.
 */
using msgmodel;
using System;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 该PB协议已被废弃
    /// </summary>
    [Obsolete]
    public class DSCStoreBoxesMessage : DSCListener<DSCStoreBoxes>
    {
        public override uint p_msgId
        {
            get
            {
                return 2949649090;//DSCStoreBoxes 
            }
        }

        public override string p_typeName
        {
            get 
            {
                return "DSCStoreBoxes"; 
            }
        }

        public override void OnReceive(DSCStoreBoxes obj)
        {
        }
    }
}

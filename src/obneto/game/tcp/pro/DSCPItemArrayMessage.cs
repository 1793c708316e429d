/*
 * Applies bulk item changes pushed by the server. Both Update and Delet wrap their per-item calls
 * between DoChangePitemsBefor and DoChangePitemsEnd for the same item type, so OPUserPItem
 * receives a begin call, the individual changes and an end call. Any other op value is only logged
 * as an error.
 */
using System;
using msgmodel;
using ProtoBuf;

using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 推送PItem数据
    /// </summary>
    public class DSCPItemArrayMessage : DSCListener<DSCPItemArray>
    {        
        public override uint p_msgId
        {
            get
            {
                return 3322282050;//DSCPItemArray 
            }
        }

        public override string p_typeName
        {
            get 
            { 
                return "DSCPItemArray";
            }
        }

        public override void OnReceive(DSCPItemArray pro)
        {
            switch (pro.op)
            {
                case DSCPItemArray.PItemOP.Update:
                    OPUserPItem.DoChangePitemsBefor(pro.type);
                    
                    // Uids and values are paired by index, and only as many pairs as the shorter
                    // list holds are applied; with 3 uids and 2 values, the third uid is skipped.
                    for (int i = 0; i < System.Math.Min(pro.values.Count, pro.opUids.Count); i++)
                    {
					
                        OPUserPItem.DoUpdatePitem(pro.type, pro.opUids[i], pro.values[i]);
                    }
                    OPUserPItem.DoChangePitemsEnd(pro.type);
                    break;
                case DSCPItemArray.PItemOP.Delet:
                    OPUserPItem.DoChangePitemsBefor(pro.type);

                    for (int i = 0; i < pro.opUids.Count; i++)
                    {
                        OPUserPItem.DoDeletePitem(pro.type, pro.opUids[i]);
                    }
                    OPUserPItem.DoChangePitemsEnd(pro.type);
                    break;
                default:
                    Debug.LogError("PitemArray op Type error, op = " + pro.op);
                    break;                
            }
        }
    }
}

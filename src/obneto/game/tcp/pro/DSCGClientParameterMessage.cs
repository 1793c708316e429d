/*
 * Keeps the global client parameter set current. The first message with a non-null payload stores
 * it as GlobalDefinition.ClientParmeter, and later ones are merged into that existing object with
 * protobuf-net. After either path the battle settings are refreshed from the result and the static
 * UpdateCallback runs if set.
 */
using System;
using msgmodel;
using ProtoBuf;
using System.IO;

namespace obneto.game.tcp.pro 
{
    public class DSCGClientParameterMessage : DSCListener<DSCGClientParameter>
    {
        public static Action UpdateCallback;
                
        public override uint p_msgId
        {
            get
            {
                return 434968636;//DSCGClientParameter 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCGClientParameter"; 
            }
        }

        public override void OnReceive(DSCGClientParameter pro)
        {
            if (pro.client != null)
            {           
                if (GlobalDefinition.ClientParmeter == null)
                {
                    GlobalDefinition.ClientParmeter = pro.client;
                }
                else
                {
                    // Serializing the new payload and merging it into the existing object applies
                    // the fields present in the new payload in place, while fields it does not
                    // carry keep their earlier values.
                    MemoryStream stream = new MemoryStream();                
                    Serializer.Serialize<GClientParameter>(stream, pro.client);
                    stream.Position = 0;                
                    Serializer.Merge<GClientParameter>(stream, GlobalDefinition.ClientParmeter);
                    stream.Dispose();
                    stream.Close();
                }
                LSSetting.UpdateLSBattleSetting(GlobalDefinition.ClientParmeter);

                if (UpdateCallback != null)
                {
                    UpdateCallback();
                }
            }
        }
    }
}

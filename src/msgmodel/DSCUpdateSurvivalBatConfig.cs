/*
 * Wraps a single SurvivalBatConfig object as field 1 of a message with a fixed id and
 * ProtoType.DSC. Unlike the scalar fields in the other messages, this one is a plain reference
 * with no Specified flag. Null means absent and is not written, and the getter returns null rather
 * than a fallback value.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCUpdateSurvivalBatConfig")]
    public class DSCUpdateSurvivalBatConfig : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        public uint p_msgId => 741294812;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.DSC;
        public string p_typeName => "DSCUpdateSurvivalBatConfig";
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(DSCUpdateSurvivalBatConfig);
        public DSCUpdateSurvivalBatConfig() {}
        
        /// <summary>
        /// The getter returns this stored reference itself, so changes made through it show up in
        /// this message.
        /// </summary>
        private SurvivalBatConfig _sBatConfig = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sBatConfig", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public SurvivalBatConfig sBatConfig
        {
            get { return _sBatConfig; }
            set { _sBatConfig = value; }
        }
        /// <summary>
        /// Holds undeclared tags read from the wire until the object is written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

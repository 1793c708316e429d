/*
 * Carries one optional ResponseCode as tag 1, with a fixed message id and ProtoType.SC. Its
 * nullable backing field keeps assigned values apart from absent ones, and when absent the getter
 * falls back to ResponseCode.fail.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCReqJoinLegion")]
    public class SCReqJoinLegion : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        public uint p_msgId => 384914562;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.SC;
        public string p_typeName => "SCReqJoinLegion";
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(SCReqJoinLegion);
        public SCReqJoinLegion() {}
        
        /// <summary>
        /// Null until code is assigned, so a freshly constructed instance serializes with no fields
        /// at all.
        /// </summary>
        private ResponseCode? _code = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResponseCode code
        {
            // With no value stored, reading code returns ResponseCode.fail. Check codeSpecified to
            // tell that apart from an explicit fail.
            get { return _code ?? ResponseCode.fail; }
            set { _code = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool codeSpecified
        {
            get { return _code != null; }
            set { if (value == (_code == null)) _code = value ? this.code : (ResponseCode?)null; }
        }
        /// <summary>
        /// protobuf-net calls this by convention; it returns false while the code is null, so tag 1
        /// is then left out.
        /// </summary>
        private bool ShouldSerializecode() { return codeSpecified; }
        public void Resetcode() { codeSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

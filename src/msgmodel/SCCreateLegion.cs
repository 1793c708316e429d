/*
 * Carries one ResponseCode as field 1 of a message with a fixed id and ProtoType.SC. The code
 * lives in a nullable field and is written only when present. When absent, it reads as
 * ResponseCode.fail.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCCreateLegion")]
    public class SCCreateLegion : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        public uint p_msgId => 1469618815;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.SC;
        public string p_typeName => "SCCreateLegion";
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(SCCreateLegion);
        public SCCreateLegion() {}
        
        /// <summary>
        /// Null until code is assigned or read from tag 1.
        /// </summary>
        private ResponseCode? _code = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ResponseCode code
        {
            // If tag 1 is missing from the wire, or code was never assigned, the getter yields
            // ResponseCode.fail. Only codeSpecified shows that nothing was set.
            get { return _code ?? ResponseCode.fail; }
            set { _code = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool codeSpecified
        {
            get { return _code != null; }
            set { if (value == (_code == null)) _code = value ? this.code : (ResponseCode?)null; }
        }
        private bool ShouldSerializecode() { return codeSpecified; }
        /// <summary>
        /// Clears the code back to null through codeSpecified. After that, code reads as fail again
        /// and tag 1 is omitted.
        /// </summary>
        public void Resetcode() { codeSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

/*
 * Holds two optional ulong ids, leaderGuid as tag 1 and applyGuid as tag 2, under a fixed message
 * id and ProtoType.CS. Both follow the same presence pattern: a nullable backing field, a getter
 * that falls back to 0, a Specified flag, and a ShouldSerialize hook that leaves unset ids off the
 * wire.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLegionLeaderAgreeJoin")]
    public class CSLegionLeaderAgreeJoin : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        public uint p_msgId => 1651050027;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.CS;
        public string p_typeName => "CSLegionLeaderAgreeJoin";
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(CSLegionLeaderAgreeJoin);
        public CSLegionLeaderAgreeJoin() {}
        
        /// <summary>
        /// An unset id reads as 0, which has the same value as an explicit 0; leaderGuidSpecified
        /// tells the two apart.
        /// </summary>
        private ulong? _leaderGuid = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaderGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong leaderGuid
        {
            get { return _leaderGuid ?? default(ulong); }
            set { _leaderGuid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool leaderGuidSpecified
        {
            get { return _leaderGuid != null; }
            set { if (value == (_leaderGuid == null)) _leaderGuid = value ? this.leaderGuid : (ulong?)null; }
        }
        private bool ShouldSerializeleaderGuid() { return leaderGuidSpecified; }
        /// <summary>
        /// Goes through the Specified setter, so it nulls the field only if the field is present
        /// and does nothing otherwise.
        /// </summary>
        public void ResetleaderGuid() { leaderGuidSpecified = false; }
        
        private ulong? _applyGuid = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applyGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong applyGuid
        {
            get { return _applyGuid ?? default(ulong); }
            set { _applyGuid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool applyGuidSpecified
        {
            get { return _applyGuid != null; }
            // If applyGuid is null, setting true makes it present with value 0, and tag 2 is then
            // written as 0.
            set { if (value == (_applyGuid == null)) _applyGuid = value ? this.applyGuid : (ulong?)null; }
        }
        private bool ShouldSerializeapplyGuid() { return applyGuidSpecified; }
        public void ResetapplyGuid() { applyGuidSpecified = false; }
        
        /// <summary>
        /// Keeps unrecognised tags between a read and a later write of the same instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

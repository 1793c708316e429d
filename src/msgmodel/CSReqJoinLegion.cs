/*
 * Pairs two optional ulong ids, playerGuid as tag 1 and legionGuid as tag 2, under a fixed message
 * id and ProtoType.CS. Presence is tracked by null in each backing field. A message built with
 * only playerGuid assigned therefore serializes tag 1 alone, and reading legionGuid back gives 0.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReqJoinLegion")]
    public class CSReqJoinLegion : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        public uint p_msgId => 2608102423;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.CS;
        public string p_typeName => "CSReqJoinLegion";
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(CSReqJoinLegion);
        public CSReqJoinLegion() {}
        
        private ulong? _playerGuid = null;
        /// <summary>
        /// With TwosComplement a ulong is written as an unsigned varint, so ids near the top of the
        /// range take up to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerGuid
        {
            get { return _playerGuid ?? default(ulong); }
            set { _playerGuid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool playerGuidSpecified
        {
            get { return _playerGuid != null; }
            // Setting true on an unset id stores 0 and makes it present, so tag 1 is then written
            // with value 0.
            set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
        }
        private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
        public void ResetplayerGuid() { playerGuidSpecified = false; }
        
        private ulong? _legionGuid = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"legionGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong legionGuid
        {
            get { return _legionGuid ?? default(ulong); }
            set { _legionGuid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool legionGuidSpecified
        {
            get { return _legionGuid != null; }
            // Setting false clears legionGuid to null; its getter then returns 0, and tag 2 is no
            // longer written.
            set { if (value == (_legionGuid == null)) _legionGuid = value ? this.legionGuid : (ulong?)null; }
        }
        private bool ShouldSerializelegionGuid() { return legionGuidSpecified; }
        public void ResetlegionGuid() { legionGuidSpecified = false; }
        
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

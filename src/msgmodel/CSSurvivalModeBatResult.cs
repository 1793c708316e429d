/*
 * Holds an outgoing message of seven optional fields, tagged 1 to 7, that protobuf-net reads and
 * writes through the ProtoMember attributes. Each field keeps a nullable backing value, so an
 * unset field can be told apart from one set to its default. The getter hides the null, the
 * Specified property and ShouldSerialize method report it, and Reset clears it. The region at the
 * end supplies a fixed message id, a CS direction tag, the contract name and a cached Type, which
 * identify the message apart from its fields.
 */
namespace msgmodel
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"CSSurvivalModeBatResult")]
    public class CSSurvivalModeBatResult : ProtoBuf.IExtensible, ProtoBuf.IProtoObject
    {
        public CSSurvivalModeBatResult() { }

        /// <summary>
        /// Null means never set or reset; a value explicitly set to 0 is kept and written, unlike
        /// null.
        /// </summary>
        private int? _uid;
        /// <summary>
        /// With TwosComplement a negative int is sign-extended and written as a ten-byte varint, so
        /// small negatives cost more than small positives.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"uid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int uid
        {
          // Unset reads as 0, so check uidSpecified wherever 0 is a meaningful value.
          get { return _uid ?? default(int); }
          set { _uid = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool uidSpecified
        {
          get { return _uid != null; }
          // Acts only when the request differs from the current state: true on an unset field
          // stores the getter's fallback 0, false on a set field drops it to null, and true on a
          // set field keeps its value.
          set { if (value == (_uid == null)) _uid = value ? this.uid : (int?)null;}
        }
        /// <summary>
        /// protobuf-net finds this method by its name pattern and writes tag 1 only when it returns
        /// true, so unset fields are left out of the output.
        /// </summary>
        private bool ShouldSerializeuid() { return uidSpecified; }
        public void Resetuid() { uidSpecified = false; }

        private uint? _roomId;
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"roomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint roomId
        {
          get { return _roomId ?? default(uint); }
          set { _roomId = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool roomIdSpecified
        {
          get { return _roomId != null; }
          set { if (value == (_roomId == null)) _roomId = value ? this.roomId : (uint?)null;}
        }
        private bool ShouldSerializeroomId() { return roomIdSpecified; }
        public void ResetroomId() { roomIdSpecified = false; }

        /// <summary>
        /// Unsigned, so the getter falls back to 0u; the Specified, ShouldSerialize and Reset
        /// members below follow the same pattern as uid's.
        /// </summary>
        private uint? _deadUid;
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"deadUid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint deadUid
        {
          get { return _deadUid ?? default(uint); }
          set { _deadUid = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool deadUidSpecified
        {
          get { return _deadUid != null; }
          set { if (value == (_deadUid == null)) _deadUid = value ? this.deadUid : (uint?)null;}
        }
        private bool ShouldSerializedeadUid() { return deadUidSpecified; }
        public void ResetdeadUid() { deadUidSpecified = false; }

        private int? _deadIndex;
        [ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"deadIndex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int deadIndex
        {
          get { return _deadIndex ?? default(int); }
          set { _deadIndex = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public bool deadIndexSpecified
        {
          get { return _deadIndex != null; }
          set { if (value == (_deadIndex == null)) _deadIndex = value ? this.deadIndex : (int?)null;}
        }
        private bool ShouldSerializedeadIndex() { return deadIndexSpecified; }
        public void ResetdeadIndex() { deadIndexSpecified = false; }

        private int? _killPlayer;
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"killPlayer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int killPlayer
        {
          get { return _killPlayer ?? default(int); }
          set { _killPlayer = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool killPlayerSpecified
        {
          get { return _killPlayer != null; }
          set { if (value == (_killPlayer == null)) _killPlayer = value ? this.killPlayer : (int?)null;}
        }
        private bool ShouldSerializekillPlayer() { return killPlayerSpecified; }
        public void ResetkillPlayer() { killPlayerSpecified = false; }

        private NetworkType? _networkType;
        [ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"networkType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public NetworkType networkType
        {
          // Unlike the numeric fields, an unset networkType reads as NetworkType.Online, yet
          // networkTypeSpecified still reports false and nothing is written.
          get { return _networkType ?? NetworkType.Online; }
          set { _networkType = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool networkTypeSpecified
        {
          get { return _networkType != null; }
          // Setting true on an unset field stores Online, the getter's fallback, which is then
          // written.
          set { if (value == (_networkType == null)) _networkType = value ? this.networkType : (NetworkType?)null;}
        }
        private bool ShouldSerializenetworkType() { return networkTypeSpecified; }
        public void ResetnetworkType() { networkTypeSpecified = false; }

        private ulong? _playerGuid;
        /// <summary>
        /// For an unsigned 64-bit value TwosComplement is the plain varint encoding.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"playerGuid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerGuid
        {
          get { return _playerGuid ?? default(ulong); }
          set { _playerGuid = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool playerGuidSpecified
        {
          get { return _playerGuid != null; }
          set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null;}
        }
        private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
        public void ResetplayerGuid() { playerGuidSpecified = false; }
        #region IExtensible 成员
        
        /// <summary>
        /// Created by protobuf-net when first needed, to hold fields whose tags this class does not
        /// declare so they survive a read and re-write.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
    
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        #endregion
        
        #region  ProtoBuf扩展

        public uint p_msgId
        {
            // Fixed id for this message type, distinct from the SC result message's id.
            get{ return 197566859; }
        }

        public ProtoBuf.ProtoType p_protoType
        {
            // CS marks the direction of this message; the result message uses SC.
            get{ return ProtoBuf.ProtoType.CS; }
        }

        public string p_typeName
        {
            get{ return @"CSSurvivalModeBatResult"; }
        }
        public System.Type p_type
        {
            get{ return p_cacheType; }
        }

        /// <summary>
        /// p_type returns this static value, so every instance reports the same Type without
        /// calling GetType.
        /// </summary>
        public static System.Type p_cacheType = typeof(CSSurvivalModeBatResult);
        
        #endregion
        
      }
    
}

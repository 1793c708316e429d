/*
 * Defines protobuf-net message contracts for frame, command and game-event traffic, each class
 * pairing a serialized field layout with a fixed identity exposed through IProtoObject. Optional
 * scalar fields are kept in nullable backing fields so that presence is tracked apart from value.
 * The public property reads a default when the field is absent, the matching Specified property
 * reports and toggles presence, and protobuf-net calls the private ShouldSerialize method to leave
 * absent fields out of the encoding. Each class also keeps an extension object for fields the
 * serializer does not recognize, and p_protoType tags each class as CS or DSC.
 */
namespace msgmodel
{
	using pb = global::ProtoBuf;
	using global::System;
	using global::System.Collections.Generic;
	
	/// <summary>
	/// Carries an ordered batch of Frame messages plus an optional kind tag; an instance with
	/// nothing set encodes as an empty message.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"DSCFrames")]
	public class DSCFrames : pb::IExtensible, pb::IProtoObject
	{
		
		/// <summary>
		/// Created once and exposed without a setter, so serializers and callers fill this same
		/// list in place; it is never null, and an empty list writes nothing for field 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Frame> _frames = new global::System.Collections.Generic.List<Frame>();
		public DSCFrames() {}
		
		/// <summary>
		/// Null means the type field was absent when decoded or has been cleared; the property
		/// below still reads Runtime in that case.
		/// </summary>
		private DSCFrames.Type? _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DSCFrames.Type type
		{
			// Runtime is also the enum's zero, so reading this property cannot tell an unset type
			// from an explicit Runtime; check typeSpecified instead.
			get { return _type ?? DSCFrames.Type.Runtime; }
			set { _type = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			set 
			{
				// The guard acts only when the request changes presence. Setting true while null
				// stores the current read value (Runtime), and setting false while present stores
				// null. The other two combinations leave the field untouched, so an explicitly set
				// Cache survives typeSpecified = true.
				if (value == (_type == null)) 
				{
				    _type = value ? type : (DSCFrames.Type?)null;
				}
			}
		}
	    /// <summary>
	    /// Found by protobuf-net by naming convention and used to skip field 1 when absent; an
	    /// explicitly set Runtime is still written.
	    /// </summary>
	    private bool ShouldSerializetype() { return typeSpecified; }
		public void Resettype() { typeSpecified = false; }
		
		/// <summary>
		/// Repeated field 2; each Frame is encoded as its own nested message entry, and on decode
		/// the entries are appended to the existing list in arrival order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"frames", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<Frame> frames
		{
			get { return _frames; }
		}
	
		/// <summary>
		/// Wire values are fixed by the ProtoEnum attributes, so renumbering a member would change
		/// how existing payloads decode.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"Type")]
		public enum Type
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"Runtime", Value=0)]
			Runtime = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"Cache", Value=1)]
			Cache = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"Kick", Value=2)]
			Kick = 2
		}
	
        #region Implementation of ProtoBuf.IExtensible
        /// <summary>
        /// Lazily filled holder for unknown fields kept through a decode, so a later encode can
        /// carry them along; it stays null until the library asks with createIfMissing true.
        /// </summary>
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        /// <summary>
        /// Fixed per-class identifier; each class here returns a different constant, so a copied
        /// class needs its own.
        /// </summary>
        public uint p_msgId { get { return 2150141823u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.DSC; } }
        public string p_typeName { get { return "DSCFrames"; } }
        /// <summary>
        /// Reads the static field below, so every instance reports the same Type object without a
        /// per-call lookup.
        /// </summary>
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.DSCFrames);
        #endregion
    }
	
	/// <summary>
	/// Sends one Command for a room; both fields are optional, so either may be missing from a
	/// decoded message.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"CSCommand")]
	public class CSCommand : pb::IExtensible, pb::IProtoObject
	{
		
		public CSCommand() {}
		
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			// An absent room id reads as 0, which only roomIdSpecified separates from an explicit
			// 0.
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set 
			{
				// Same presence toggle as the other optional fields. For example, with _roomId
				// null, roomIdSpecified = true stores 0; with _roomId 7, roomIdSpecified = true
				// keeps 7.
				if (value == (_roomId == null)) 
				{
				    _roomId = value ? roomId : (uint?)null;
				}
			}
		}
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		/// <summary>
		/// A nested message, encoded length-delimited; leaving it null keeps field 2 out of the
		/// encoding.
		/// </summary>
		private Command _cmd;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Command cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        /// <summary>
        /// Distinct constant from the other classes; p_protoType marks this as CS, whereas
        /// DSCFrames and DSCLeaveBattle use DSC.
        /// </summary>
        public uint p_msgId { get { return 2070641945u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
        public string p_typeName { get { return "CSCommand"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.CSCommand);
        #endregion
    }
	
	/// <summary>
	/// Reports a hash for one frame index in a room, with all three fields optional.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"CSFrameHash")]
	public class CSFrameHash : pb::IExtensible, pb::IProtoObject
	{
		
		public CSFrameHash() {}
		
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set 
			{
				if (value == (_roomId == null)) 
				{
				    _roomId = value ? roomId : (uint?)null;
				}
			}
		}
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		private int? _index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			// index uses TwosComplement, so a negative value takes ten bytes when encoded, while
			// zero or a positive value takes one to five.
			get { return _index ?? default(int); }
			set { _index = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool indexSpecified
		{
			get { return _index != null; }
			set 
			{
				if (value == (_index == null)) 
				{
				    _index = value ? index : (int?)null;
				}
			}
		}
	    private bool ShouldSerializeindex() { return indexSpecified; }
		public void Resetindex() { indexSpecified = false; }
		
		private int? _hash;
		/// <summary>
		/// ZigZag maps signed values to unsigned before varint encoding, so small negative hashes
		/// stay short: -1 becomes 1 and takes one byte instead of ten. Both ends must agree on this
		/// format, since a value written one way decodes to a different number when read the other
		/// way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int hash
		{
			get { return _hash ?? default(int); }
			set { _hash = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool hashSpecified
		{
			get { return _hash != null; }
			set 
			{
				if (value == (_hash == null)) 
				{
				    _hash = value ? hash : (int?)null;
				}
			}
		}
	    private bool ShouldSerializehash() { return hashSpecified; }
		/// <summary>
		/// Equivalent to hashSpecified = false, so the next encode omits field 3 and the property
		/// reads 0.
		/// </summary>
		public void Resethash() { hashSpecified = false; }
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        public uint p_msgId { get { return 2005999369u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
        public string p_typeName { get { return "CSFrameHash"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.CSFrameHash);
        #endregion
    }
	
	/// <summary>
	/// Four optional fields: a room, two player identifiers and a start index.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"CSGetReconnectLoseFrames")]
	public class CSGetReconnectLoseFrames : pb::IExtensible, pb::IProtoObject
	{
		
		public CSGetReconnectLoseFrames() {}
		
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set 
			{
				if (value == (_roomId == null)) 
				{
				    _roomId = value ? roomId : (uint?)null;
				}
			}
		}
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		/// <summary>
		/// A 64-bit TwosComplement varint takes up to ten bytes; an absent value reads as 0.
		/// </summary>
		private long? _player_guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long player_guid
		{
			get { return _player_guid ?? default(long); }
			set { _player_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_guidSpecified
		{
			get { return _player_guid != null; }
			set 
			{
				if (value == (_player_guid == null)) 
				{
				    _player_guid = value ? player_guid : (long?)null;
				}
			}
		}
	    private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }
		
		private int? _uid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid ?? default(int); }
			set { _uid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set 
			{
				if (value == (_uid == null)) 
				{
				    _uid = value ? uid : (int?)null;
				}
			}
		}
	    private bool ShouldSerializeuid() { return uidSpecified; }
		public void Resetuid() { uidSpecified = false; }
		
		/// <summary>
		/// An explicit startIndex of 0 and a never-set startIndex both read 0. Only
		/// startIndexSpecified separates them, and only the explicit 0 is encoded.
		/// </summary>
		private int? _startIndex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int startIndex
		{
			get { return _startIndex ?? default(int); }
			set { _startIndex = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool startIndexSpecified
		{
			get { return _startIndex != null; }
			set 
			{
				if (value == (_startIndex == null)) 
				{
				    _startIndex = value ? startIndex : (int?)null;
				}
			}
		}
	    private bool ShouldSerializestartIndex() { return startIndexSpecified; }
		public void ResetstartIndex() { startIndexSpecified = false; }
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        public uint p_msgId { get { return 3560260359u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
        public string p_typeName { get { return "CSGetReconnectLoseFrames"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.CSGetReconnectLoseFrames);
        #endregion
    }
	
	/// <summary>
	/// Two optional fields, roomId and uid, with no other payload.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"CSBossDead")]
	public class CSBossDead : pb::IExtensible, pb::IProtoObject
	{
		
		public CSBossDead() {}
		
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set 
			{
				if (value == (_roomId == null)) 
				{
				    _roomId = value ? roomId : (uint?)null;
				}
			}
		}
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		/// <summary>
		/// Field number 2 here, while CSPushGameEvent puts uid at 1 and roomId at 2; field numbers
		/// are per message, so the same name does not imply the same number.
		/// </summary>
		private int? _uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid ?? default(int); }
			set { _uid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set 
			{
				if (value == (_uid == null)) 
				{
				    _uid = value ? uid : (int?)null;
				}
			}
		}
	    private bool ShouldSerializeuid() { return uidSpecified; }
		public void Resetuid() { uidSpecified = false; }
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        public uint p_msgId { get { return 3879931011u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
        public string p_typeName { get { return "CSBossDead"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.CSBossDead);
        #endregion
    }
	
	/// <summary>
	/// Has no data fields, so its encoded body is empty and its identity comes only from p_msgId
	/// and the other IProtoObject members.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"DSCLeaveBattle")]
	public class DSCLeaveBattle : pb::IExtensible, pb::IProtoObject
	{
		
		public DSCLeaveBattle() {}
		
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        public uint p_msgId { get { return 3350175656u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.DSC; } }
        public string p_typeName { get { return "DSCLeaveBattle"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.DSCLeaveBattle);
        #endregion
    }
	
	/// <summary>
	/// Carries an event type with a uid and a room; all three fields are optional.
	/// </summary>
	[global::System.Serializable, pb::ProtoContract(Name=@"CSPushGameEvent")]
	public class CSPushGameEvent : pb::IExtensible, pb::IProtoObject
	{
		
		public CSPushGameEvent() {}
		
		private int? _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid ?? default(int); }
			set { _uid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set 
			{
				if (value == (_uid == null)) 
				{
				    _uid = value ? uid : (int?)null;
				}
			}
		}
	    private bool ShouldSerializeuid() { return uidSpecified; }
		public void Resetuid() { uidSpecified = false; }
		
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set 
			{
				if (value == (_roomId == null)) 
				{
				    _roomId = value ? roomId : (uint?)null;
				}
			}
		}
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		private GameEventType? _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public GameEventType type
		{
			// An absent type reads as the member hardcoded here, not as whatever the enum's zero
			// is; use typeSpecified to tell a sent value from this fallback.
			get { return _type ?? GameEventType.GameEvent_TenSeriesChampion; }
			set { _type = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool typeSpecified
		{
			get { return _type != null; }
			set 
			{
				// Turning presence on while absent stores that fallback member, so it is then
				// encoded explicitly as field 3.
				if (value == (_type == null)) 
				{
				    _type = value ? type : (GameEventType?)null;
				}
			}
		}
	    private bool ShouldSerializetype() { return typeSpecified; }
		public void Resettype() { typeSpecified = false; }
	
        #region Implementation of ProtoBuf.IExtensible
        private pb::IExtension extensionObject;
        global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
            { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
        #region Implementation of ProtoBuf.IProtoObject
        /// <summary>
        /// Fixed identifier distinct from the other classes in this namespace.
        /// </summary>
        public uint p_msgId { get { return 1577236948u; } }
        public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
        public string p_typeName { get { return "CSPushGameEvent"; } }
        public System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(msgmodel.CSPushGameEvent);
        #endregion
    }
	
}

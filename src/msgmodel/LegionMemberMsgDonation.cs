/*
 * Defines protobuf-net message contracts for legion member lists, legion message boards and
 * donation requests, mapping each field to a wire tag through ProtoMember attributes. Top-level
 * messages implement IProtoObject and report a fixed numeric id, a direction tag (CS, SC or DSC)
 * and their contract name, which identify the class outside the serializer. LegionMsgInfo lacks
 * these members and travels only nested inside other messages. Optional scalars sit in nullable
 * backing fields, so an absent field stays distinct from a zero value, and repeated fields are
 * read-only lists that deserialization appends to. Each class also keeps an extension slot, so
 * tags it does not declare survive a read followed by a rewrite.
 */
namespace msgmodel
{

	using System.Collections.Generic;
	using ProtoBuf;



	/// <summary>
	/// Reply holding one legion's base data plus its member list. It has the same members and tags
	/// as DSCLegionMemInfo below and differs from it only in p_msgId and p_protoType.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLegionMemInfo")]
	public  class SCLegionMemInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public SCLegionMemInfo() {}
		
		/// <summary>
		/// Null unless a sender filled it. The DefaultValue(null) attribute means a null reference
		/// writes nothing for tag 1, and a receiver that got no tag 1 also sees null here, so
		/// callers must check before using it.
		/// </summary>
		private LegionBaseData _baseData;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LegionBaseData baseData
		{
			get { return _baseData; }
			set { _baseData = value; }
		}

		/// <summary>
		/// Created once per instance and never replaced, because the property has no setter.
		/// protobuf-net fills it by adding entries to this same list, and senders add members
		/// through memInfos.Add. It is never null, and an empty list writes no tag 2 entries.
		/// </summary>
		private readonly List<LegionMemInfo> _memInfos = new List<LegionMemInfo>();

		[global::ProtoBuf.ProtoMember(2, Name=@"memInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<LegionMemInfo> memInfos
		{
			get { return _memInfos; }
		}

		/// <summary>
		/// Lets protobuf-net keep fields whose tags this class does not declare. The helper creates
		/// the holder in extensionObject only when createIfMissing is true, so a message with no
		/// unknown fields leaves it null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	/// <summary>
    	/// Fixed id for this message type, the same for every instance and independent of field
    	/// values. Together with p_protoType and p_typeName, it identifies the class to code that
    	/// handles IProtoObject values generically.
    	/// </summary>
    	public uint p_msgId { get {return 4094575887;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.SC;}}
    	public string p_typeName {get {return "SCLegionMemInfo";}}
    	/// <summary>
    	/// Returns whatever the static p_cacheType field holds, so no typeof runs per call. That
    	/// field starts as this class's own Type.
    	/// </summary>
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.SCLegionMemInfo);
	}


	/// <summary>
	/// Same members and tags as SCLegionMemInfo but reported with a different id and the DSC
	/// direction. A receiver tells the two apart by p_msgId, not by content.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCLegionMemInfo")]
	public  class DSCLegionMemInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public DSCLegionMemInfo() {}
		
		private LegionBaseData _baseData;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LegionBaseData baseData
		{
			get { return _baseData; }
			set { _baseData = value; }
		}

		private readonly List<LegionMemInfo> _memInfos = new List<LegionMemInfo>();

		[global::ProtoBuf.ProtoMember(2, Name=@"memInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<LegionMemInfo> memInfos
		{
			get { return _memInfos; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 3544342312;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.DSC;}}
    	public string p_typeName {get {return "DSCLegionMemInfo";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.DSCLegionMemInfo);
}


	/// <summary>
	/// One entry on a legion message board. It implements IExtensible but not IProtoObject, so it
	/// has no id of its own and appears only inside SCLoadLegionMsgInfo, DSCLegionMsgInfo and
	/// DSCUpdateLegionMsg. All nine fields are optional and follow the presence pattern shown on
	/// msgGuid.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegionMsgInfo")]
	public  class LegionMsgInfo : global::ProtoBuf.IExtensible
	{
		public LegionMsgInfo() {}
		
		/// <summary>
		/// Null means the field was neither set nor received. This, not a zero value, decides
		/// whether tag 1 is written.
		/// </summary>
		private ulong? _msgGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong msgGuid
		{
			// Reads of an absent field return 0, so a zero here cannot tell "sent as 0" from "not
			// sent". Check msgGuidSpecified for that.
			get { return _msgGuid ?? default(ulong); }
			set { _msgGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool msgGuidSpecified
		{
			get { return _msgGuid != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// absent field stores the current getter value, here 0, so the field becomes present
			// and is written as 0; setting false drops it back to null. Setting true on a field
			// already holding 42 leaves 42 untouched, and setting false twice does nothing the
			// second time.
			set { if(value == (_msgGuid==null)) _msgGuid = value ? this.msgGuid : (ulong?)null; }
		}
		/// <summary>
		/// protobuf-net finds this through the ShouldSerialize naming pattern even though it is
		/// private. It skips tag 1 whenever the backing field is null.
		/// </summary>
		private bool ShouldSerializemsgGuid() { return msgGuidSpecified; }
		/// <summary>
		/// Goes through the Specified setter, so it does nothing on an absent field and returns a
		/// present one to null.
		/// </summary>
		public void ResetmsgGuid() { msgGuidSpecified = false; }

		private ulong? _playerGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong playerGuid
		{
			get { return _playerGuid ?? default(ulong); }
			set { _playerGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool playerGuidSpecified
		{
			get { return _playerGuid != null; }
			set { if(value == (_playerGuid==null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
		}
		private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
		public void ResetplayerGuid() { playerGuidSpecified = false; }

		private string _playerName;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			// Absent names read as an empty string rather than null, so callers can use the value
			// without a null check. Assigning an empty string marks the field present and writes a
			// zero-length tag 3, while assigning null makes it absent.
			get { return _playerName ?? string.Empty; }
			set { _playerName = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool playerNameSpecified
		{
			get { return _playerName != null; }
			// Turning presence on for a null name stores string.Empty through the getter, so tag 3
			// is then sent as an empty string.
			set { if(value == (_playerName==null)) _playerName = value ? this.playerName : (string)null; }
		}
		private bool ShouldSerializeplayerName() { return playerNameSpecified; }
		public void ResetplayerName() { playerNameSpecified = false; }

		private LegionMsgType? _msgType;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public LegionMsgType msgType
		{
			// An absent type reads as LMT_Chat, so a message without tag 4 looks like a chat entry
			// to any code that does not check msgTypeSpecified. For example, a fresh LegionMsgInfo
			// returns LMT_Chat here while msgTypeSpecified is false. Setting msgTypeSpecified to
			// true then stores LMT_Chat, and tag 4 is written.
			get { return _msgType ?? LegionMsgType.LMT_Chat; }
			set { _msgType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool msgTypeSpecified
		{
			get { return _msgType != null; }
			set { if(value == (_msgType==null)) _msgType = value ? this.msgType : (LegionMsgType?)null; }
		}
		private bool ShouldSerializemsgType() { return msgTypeSpecified; }
		public void ResetmsgType() { msgTypeSpecified = false; }

		private string _msgContent;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"msgContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string msgContent
		{
			get { return _msgContent ?? string.Empty; }
			set { _msgContent = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool msgContentSpecified
		{
			get { return _msgContent != null; }
			set { if(value == (_msgContent==null)) _msgContent = value ? this.msgContent : (string)null; }
		}
		private bool ShouldSerializemsgContent() { return msgContentSpecified; }
		public void ResetmsgContent() { msgContentSpecified = false; }

		/// <summary>
		/// Fields 6 to 8 share the integer pattern: absent values read as 0 and are not written.
		/// TwosComplement encodes them as plain varints, so a negative value takes ten bytes on the
		/// wire.
		/// </summary>
		private int? _reqDonationId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reqDonationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int reqDonationId
		{
			get { return _reqDonationId ?? default(int); }
			set { _reqDonationId = value; }
		}
		/// <summary>
		/// Same presence rules as msgGuidSpecified. A donation id of 0 is sent only if it was
		/// assigned or forced present through this property.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public bool reqDonationIdSpecified
		{
			get { return _reqDonationId != null; }
			set { if(value == (_reqDonationId==null)) _reqDonationId = value ? this.reqDonationId : (int?)null; }
		}
		private bool ShouldSerializereqDonationId() { return reqDonationIdSpecified; }
		public void ResetreqDonationId() { reqDonationIdSpecified = false; }

		private int? _recvDonateVal;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"recvDonateVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int recvDonateVal
		{
			get { return _recvDonateVal ?? default(int); }
			set { _recvDonateVal = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool recvDonateValSpecified
		{
			get { return _recvDonateVal != null; }
			set { if(value == (_recvDonateVal==null)) _recvDonateVal = value ? this.recvDonateVal : (int?)null; }
		}
		private bool ShouldSerializerecvDonateVal() { return recvDonateValSpecified; }
		public void ResetrecvDonateVal() { recvDonateValSpecified = false; }

		private int? _maxRecvDonateVal;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxRecvDonateVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int maxRecvDonateVal
		{
			get { return _maxRecvDonateVal ?? default(int); }
			set { _maxRecvDonateVal = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool maxRecvDonateValSpecified
		{
			get { return _maxRecvDonateVal != null; }
			set { if(value == (_maxRecvDonateVal==null)) _maxRecvDonateVal = value ? this.maxRecvDonateVal : (int?)null; }
		}
		private bool ShouldSerializemaxRecvDonateVal() { return maxRecvDonateValSpecified; }
		public void ResetmaxRecvDonateVal() { maxRecvDonateValSpecified = false; }

		/// <summary>
		/// Same string rules as playerName: null means absent and reads back as string.Empty.
		/// </summary>
		private string _targetPlayerName;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetPlayerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string targetPlayerName
		{
			get { return _targetPlayerName ?? string.Empty; }
			set { _targetPlayerName = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool targetPlayerNameSpecified
		{
			get { return _targetPlayerName != null; }
			set { if(value == (_targetPlayerName==null)) _targetPlayerName = value ? this.targetPlayerName : (string)null; }
		}
		private bool ShouldSerializetargetPlayerName() { return targetPlayerNameSpecified; }
		public void ResettargetPlayerName() { targetPlayerNameSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
	}


	/// <summary>
	/// Request carrying only a player guid, optional like every scalar here. An unset guid is not
	/// sent and reads as 0 on the receiving side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoadLegionMsgInfo")]
	public  class CSLoadLegionMsgInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public CSLoadLegionMsgInfo() {}
		
		private ulong? _playerGuid;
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
			set { if(value == (_playerGuid==null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
		}
		private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
		public void ResetplayerGuid() { playerGuidSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 3372027417;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.CS;}}
    	public string p_typeName {get {return "CSLoadLegionMsgInfo";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.CSLoadLegionMsgInfo);
	}


	/// <summary>
	/// Reply carrying a result code, a player guid and the message entries. Its guid uses tag 2
	/// under the name player_guid, while CSLoadLegionMsgInfo uses tag 1 under playerGuid, so the
	/// two contracts share no tag numbering.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLoadLegionMsgInfo")]
	public  class SCLoadLegionMsgInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public SCLoadLegionMsgInfo() {}
		
		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// An absent code reads as ResponseCode.fail, so a reply that omits tag 1 counts as a
			// failure unless the caller checks codeSpecified. A success reply has to set code
			// explicitly.
			get { return _code ?? ResponseCode.fail; }
			set { _code = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get { return _code != null; }
			set { if(value == (_code==null)) _code = value ? this.code : (ResponseCode?)null; }
		}
		private bool ShouldSerializecode() { return codeSpecified; }
		public void Resetcode() { codeSpecified = false; }

		private ulong? _player_guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_guid
		{
			get { return _player_guid ?? default(ulong); }
			set { _player_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_guidSpecified
		{
			get { return _player_guid != null; }
			set { if(value == (_player_guid==null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		/// <summary>
		/// Each LegionMsgInfo is written as a separate length-delimited tag 3 entry. On read,
		/// entries are appended in wire order, so the sender's order is kept. The list is never
		/// null and has no setter.
		/// </summary>
		private readonly List<LegionMsgInfo> _msgInfos = new List<LegionMsgInfo>();

		[global::ProtoBuf.ProtoMember(3, Name=@"msgInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<LegionMsgInfo> msgInfos
		{
			get { return _msgInfos; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 1169556774;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.SC;}}
    	public string p_typeName {get {return "SCLoadLegionMsgInfo";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.SCLoadLegionMsgInfo);
	}


	/// <summary>
	/// Carries a batch of message entries in tag 1, with no result code or player guid.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCLegionMsgInfo")]
	public  class DSCLegionMsgInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public DSCLegionMsgInfo() {}
		
		private readonly List<LegionMsgInfo> _msgInfos = new List<LegionMsgInfo>();

		[global::ProtoBuf.ProtoMember(1, Name=@"msgInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<LegionMsgInfo> msgInfos
		{
			get { return _msgInfos; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 156216651;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.DSC;}}
    	public string p_typeName {get {return "DSCLegionMsgInfo";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.DSCLegionMsgInfo);
	}


	/// <summary>
	/// Carries only a message guid, of the same type and format as LegionMsgInfo.msgGuid. If
	/// absent, it reads as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCDeleteLegionMsgInfo")]
	public  class DSCDeleteLegionMsgInfo : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public DSCDeleteLegionMsgInfo() {}
		
		private ulong? _msgGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong msgGuid
		{
			get { return _msgGuid ?? default(ulong); }
			set { _msgGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool msgGuidSpecified
		{
			get { return _msgGuid != null; }
			set { if(value == (_msgGuid==null)) _msgGuid = value ? this.msgGuid : (ulong?)null; }
		}
		private bool ShouldSerializemsgGuid() { return msgGuidSpecified; }
		public void ResetmsgGuid() { msgGuidSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 392487125;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.DSC;}}
    	public string p_typeName {get {return "DSCDeleteLegionMsgInfo";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.DSCDeleteLegionMsgInfo);
	}


	/// <summary>
	/// Carries a single LegionMsgInfo nested as a sub-message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DSCUpdateLegionMsg")]
	public  class DSCUpdateLegionMsg : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public DSCUpdateLegionMsg() {}
		
		private LegionMsgInfo _msgInfo;

		/// <summary>
		/// The wire tag is 2 and no tag 1 is declared, so a peer must write this entry at tag 2; a
		/// tag 1 field in a payload lands in the extension object instead. Null writes nothing, and
		/// a missing tag 2 reads back as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msgInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LegionMsgInfo msgInfo
		{
			get { return _msgInfo; }
			set { _msgInfo = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 246484523;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.DSC;}}
    	public string p_typeName {get {return "DSCUpdateLegionMsg";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.DSCUpdateLegionMsg);
	}


	/// <summary>
	/// Request with a player guid, a donation id and a donation type, each optional and written
	/// only when present.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLegionReqDonation")]
	public  class CSLegionReqDonation : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
  {
		public CSLegionReqDonation() {}
		
		private ulong? _player_guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_guid
		{
			get { return _player_guid ?? default(ulong); }
			set { _player_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_guidSpecified
		{
			get { return _player_guid != null; }
			set { if(value == (_player_guid==null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private int? _req_donation_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"req_donation_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int req_donation_id
		{
			get { return _req_donation_id ?? default(int); }
			set { _req_donation_id = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool req_donation_idSpecified
		{
			get { return _req_donation_id != null; }
			set { if(value == (_req_donation_id==null)) _req_donation_id = value ? this.req_donation_id : (int?)null; }
		}
		private bool ShouldSerializereq_donation_id() { return req_donation_idSpecified; }
		public void Resetreq_donation_id() { req_donation_idSpecified = false; }

		private DonationType? _eType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"eType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DonationType eType
		{
			// An absent type reads as DonationType_KingChip, so a request without tag 3 is handled
			// as that type by code that ignores eTypeSpecified.
			get { return _eType ?? DonationType.DonationType_KingChip; }
			set { _eType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool eTypeSpecified
		{
			get { return _eType != null; }
			set { if(value == (_eType==null)) _eType = value ? this.eType : (DonationType?)null; }
		}
		private bool ShouldSerializeeType() { return eTypeSpecified; }
		public void ReseteType() { eTypeSpecified = false; }

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	public uint p_msgId { get {return 1116434528;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.CS;}}
    	public string p_typeName {get {return "CSLegionReqDonation";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.CSLegionReqDonation);
	}


	/// <summary>
	/// Reply that carries only a result code.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLegionReqDonation")]
	public  class SCLegionReqDonation : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{

		public SCLegionReqDonation() {}

		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// Same default as in SCLoadLegionMsgInfo: a missing tag 1 reads as ResponseCode.fail.
			get { return _code ?? ResponseCode.fail; }
			set { _code = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get { return _code != null; }
			set { if(value == (_code==null)) _code = value ? this.code : (ResponseCode?)null; }
		}
		private bool ShouldSerializecode() { return codeSpecified; }
		public void Resetcode() { codeSpecified = false; }
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		private global::ProtoBuf.IExtension extensionObject;
    	/// <summary>
    	/// Id, direction and name follow the scheme of the other top-level messages. p_typeName
    	/// equals the ProtoContract name.
    	/// </summary>
    	public uint p_msgId { get {return 3485498207;}}
    	public ProtoBuf.ProtoType p_protoType {get{return ProtoBuf.ProtoType.SC;}}
    	public string p_typeName {get {return "SCLegionReqDonation";}}
    	public System.Type p_type {get{return p_cacheType;}}
    	public static System.Type p_cacheType = typeof(msgmodel.SCLegionReqDonation);
	}

}

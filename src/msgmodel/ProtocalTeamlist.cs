#pragma warning disable 1591

#region Designer generated code

using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace msgmodel {
  
    #region Messages
    
    /// <summary>
    /// Single-field request naming a player by 64-bit id; DSCMemLeaveTeam below carries the same id
    /// as field 2, next to a result code.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSMemLeaveTeam")]
    public class CSMemLeaveTeam : pb::IExtensible, pb::IProtoObject {

		/// <summary>
		/// Null means the field was never set or was absent from the decoded bytes; this is the
		/// only state in which it is left off the wire.
		/// </summary>
		private ulong? _leaveGuid;
		/// <summary>
		/// Field number 1 is the wire contract, and peers match the field by that number, so
		/// changing it breaks compatibility. TwosComplement writes the value as a plain varint, so
		/// a set value of 0 still costs a tag byte plus one value byte.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leaveGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong leaveGuid
		{
			// Reading an unset field yields 0, so a caller cannot tell 0 from missing without
			// checking leaveGuidSpecified.
			get { return _leaveGuid ?? default(ulong); }
			set { _leaveGuid = value; }
		}
		/// <summary>
		/// Hidden from property grids, since it reports whether the backing field is set rather
		/// than holding data of its own.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public bool leaveGuidSpecified
		{
			get { return _leaveGuid != null; }
			// Acts only when the requested state differs from the current one. With _leaveGuid
			// null, setting true stores this.leaveGuid, which is the default 0, so the field
			// becomes present with value 0. Setting false on a present field nulls it and discards
			// the value. Setting true on an already present field changes nothing.
			set { if (value == (_leaveGuid == null)) _leaveGuid = value ? this.leaveGuid : (ulong?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize prefix and skips writing the field
		/// when it returns false; being private, it is reached from outside only by reflection.
		/// </summary>
		private bool ShouldSerializeleaveGuid() { return leaveGuidSpecified; }
		/// <summary>
		/// Returns the field to the unset state, so the getter falls back to 0 and the next write
		/// omits the field.
		/// </summary>
		public void ResetleaveGuid() { leaveGuidSpecified = false; }

		/// <summary>
		/// Holds fields that arrived with numbers this class does not declare, so they can be
		/// written back out; stays null until requested with createIfMissing true.
		/// </summary>
		private pb::IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so the extension store is reachable only through an
		/// IExtensible reference; the helper fills extensionObject lazily through the ref
		/// parameter.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 2418761815u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
		public string p_typeName { get { return "CSMemLeaveTeam"; } }
		/// <summary>
		/// Reports whatever the static p_cacheType holds, which starts as typeof(CSMemLeaveTeam),
		/// instead of calling GetType on the instance.
		/// </summary>
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(CSMemLeaveTeam);
	}

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DSCMemLeaveTeam")]
    public class DSCMemLeaveTeam : pb::IExtensible, pb::IProtoObject {

		/// <summary>
		/// Result of the operation, kept nullable so that an absent field 1 can be detected through
		/// codeSpecified.
		/// </summary>
		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// Unlike the id fields, an unset code does not read as the enum's zero value: the
			// getter falls back to ResponseCode.fail, so a reply decoded without field 1 looks
			// like a failure.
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
		public void Resetcode() { codeSpecified = false; }

		/// <summary>
		/// Same id as the request's leaveGuid but under field number 2, because field 1 holds code;
		/// the two classes are separate contracts and their numbers need not line up.
		/// </summary>
		private ulong? _leaveGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leaveGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong leaveGuid
		{
			get { return _leaveGuid ?? default(ulong); }
			set { _leaveGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool leaveGuidSpecified
		{
			get { return _leaveGuid != null; }
			set { if (value == (_leaveGuid == null)) _leaveGuid = value ? this.leaveGuid : (ulong?)null; }
		}
		private bool ShouldSerializeleaveGuid() { return leaveGuidSpecified; }
		public void ResetleaveGuid() { leaveGuidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 2526752552u; } }
		/// <summary>
		/// The DSC tag sets this type apart from the CS requests and from the SC type at the end of
		/// the file.
		/// </summary>
		public pb::ProtoType p_protoType { get { return pb::ProtoType.DSC; } }
		public string p_typeName { get { return "DSCMemLeaveTeam"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(DSCMemLeaveTeam);
	}

    /// <summary>
    /// Request carrying two ids as fields 1 and 2; either can be left unset independently, and each
    /// unset one reads as 0.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSLeaderKickMember")]
    public class CSLeaderKickMember : pb::IExtensible, pb::IProtoObject {

		private ulong? _leaderGuid;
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
		public void ResetleaderGuid() { leaderGuidSpecified = false; }

		private ulong? _beKickMemGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beKickMemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong beKickMemGuid
		{
			get { return _beKickMemGuid ?? default(ulong); }
			set { _beKickMemGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool beKickMemGuidSpecified
		{
			get { return _beKickMemGuid != null; }
			set { if (value == (_beKickMemGuid == null)) _beKickMemGuid = value ? this.beKickMemGuid : (ulong?)null; }
		}
		private bool ShouldSerializebeKickMemGuid() { return beKickMemGuidSpecified; }
		public void ResetbeKickMemGuid() { beKickMemGuidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 1969985364u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
		public string p_typeName { get { return "CSLeaderKickMember"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(CSLeaderKickMember);
	}

    /// <summary>
    /// Pairs a ResponseCode, which reads as fail when absent, with beKickMemGuid in field 2;
    /// leaderGuid from CSLeaderKickMember has no field here.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DSCLeaderKickMember")]
    public class DSCLeaderKickMember : pb::IExtensible, pb::IProtoObject {

		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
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
		public void Resetcode() { codeSpecified = false; }

		private ulong? _beKickMemGuid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beKickMemGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong beKickMemGuid
		{
			get { return _beKickMemGuid ?? default(ulong); }
			set { _beKickMemGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool beKickMemGuidSpecified
		{
			get { return _beKickMemGuid != null; }
			set { if (value == (_beKickMemGuid == null)) _beKickMemGuid = value ? this.beKickMemGuid : (ulong?)null; }
		}
		private bool ShouldSerializebeKickMemGuid() { return beKickMemGuidSpecified; }
		public void ResetbeKickMemGuid() { beKickMemGuidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 1534532006u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.DSC; } }
		public string p_typeName { get { return "DSCLeaderKickMember"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(DSCLeaderKickMember);
	}

    /// <summary>
    /// Request carrying a single player id in field 1, with the same optional-field handling as the
    /// other requests.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSTeamMemInfo")]
    public class CSTeamMemInfo : pb::IExtensible, pb::IProtoObject {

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
			set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
		}
		private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
		public void ResetplayerGuid() { playerGuidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 263147979u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
		public string p_typeName { get { return "CSTeamMemInfo"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(CSTeamMemInfo);
	}

    /// <summary>
    /// Player entry used only as an element of the player_data lists in this file. It implements
    /// TeamlistInfo through the Get methods at the end of the class and has no p_ members, so it
    /// carries no message id of its own.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"LatelyFightPlayer")]
    public class LatelyFightPlayer : pb::IExtensible
    , TeamlistInfo
    {

		/// <summary>
		/// Player id, returned to TeamlistInfo callers through GetPlayerguid.
		/// </summary>
		private ulong? _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong uid
		{
			get { return _uid ?? default(ulong); }
			set { _uid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			set { if (value == (_uid == null)) _uid = value ? this.uid : (ulong?)null; }
		}
		private bool ShouldSerializeuid() { return uidSpecified; }
		public void Resetuid() { uidSpecified = false; }

		private string _player_name;
		/// <summary>
		/// DataFormat.Default writes a string as length-prefixed UTF-8; an empty string that was
		/// set explicitly is still written, whereas null is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string player_name
		{
			// The getter turns null into an empty string, so readers such as GetName never see
			// null.
			get { return _player_name ?? ""; }
			set { _player_name = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_nameSpecified
		{
			get { return _player_name != null; }
			// Setting true on an unset name stores the empty string from the getter, making the
			// field present with zero length.
			set { if (value == (_player_name == null)) _player_name = value ? this.player_name : (string)null; }
		}
		private bool ShouldSerializeplayer_name() { return player_nameSpecified; }
		public void Resetplayer_name() { player_nameSpecified = false; }

		private string _header;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string header
		{
			get { return _header ?? ""; }
			set { _header = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool headerSpecified
		{
			get { return _header != null; }
			set { if (value == (_header == null)) _header = value ? this.header : (string)null; }
		}
		private bool ShouldSerializeheader() { return headerSpecified; }
		public void Resetheader() { headerSpecified = false; }

		private int? _ladderId;
		/// <summary>
		/// Signed int written as a TwosComplement varint: a negative value is sign-extended to 64
		/// bits and takes ten bytes on the wire, while small non-negative values take one or two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ladderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ladderId
		{
			get { return _ladderId ?? default(int); }
			set { _ladderId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool ladderIdSpecified
		{
			get { return _ladderId != null; }
			set { if (value == (_ladderId == null)) _ladderId = value ? this.ladderId : (int?)null; }
		}
		private bool ShouldSerializeladderId() { return ladderIdSpecified; }
		public void ResetladderId() { ladderIdSpecified = false; }

		private OnlineStat? _status;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OnlineStat status
		{
			// An absent status reads as OnlineStat.offline, so a player whose status was not sent
			// comes out of GetOnlinestat as offline.
			get { return _status ?? OnlineStat.offline; }
			set { _status = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool statusSpecified
		{
			get { return _status != null; }
			set { if (value == (_status == null)) _status = value ? this.status : (OnlineStat?)null; }
		}
		private bool ShouldSerializestatus() { return statusSpecified; }
		public void Resetstatus() { statusSpecified = false; }

		/// <summary>
		/// sex, country and player_lv are plain ints that read as 0 when unset, so a 0 is ambiguous
		/// unless the matching Specified flag is checked.
		/// </summary>
		private int? _sex;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int sex
		{
			get { return _sex ?? default(int); }
			set { _sex = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool sexSpecified
		{
			get { return _sex != null; }
			set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
		}
		private bool ShouldSerializesex() { return sexSpecified; }
		public void Resetsex() { sexSpecified = false; }

		private int? _country;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int country
		{
			get { return _country ?? default(int); }
			set { _country = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool countrySpecified
		{
			get { return _country != null; }
			set { if (value == (_country == null)) _country = value ? this.country : (int?)null; }
		}
		private bool ShouldSerializecountry() { return countrySpecified; }
		public void Resetcountry() { countrySpecified = false; }

		private int? _player_lv;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"player_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int player_lv
		{
			get { return _player_lv ?? default(int); }
			set { _player_lv = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_lvSpecified
		{
			get { return _player_lv != null; }
			set { if (value == (_player_lv == null)) _player_lv = value ? this.player_lv : (int?)null; }
		}
		private bool ShouldSerializeplayer_lv() { return player_lvSpecified; }
		public void Resetplayer_lv() { player_lvSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	

    /// <summary>
    /// Each Get method returns the property rather than the backing field, so unset fields come
    /// back as their defaults: empty string, 0 or OnlineStat.offline.
    /// </summary>
    public string GetHeader()
    {
        return header;
    }

    public int GetLadderId()
    {
        return ladderId;
    }

    public string GetName()
    {
        return player_name;
    }

    public OnlineStat GetOnlinestat()
    {
        return status;
    }

    /// <summary>
    /// Maps the interface's player id onto field uid; the wire name differs from the accessor name.
    /// </summary>
    public ulong GetPlayerguid()
    {
        return uid;
    }

    public int GetSex()
    {
        return sex;
    }
    }

    /// <summary>
    /// Request naming a player by player_guid in field 1; DSCLatelyFightPlayer below carries a list
    /// of LatelyFightPlayer entries.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSLatelyFightPlayer")]
    public class CSLatelyFightPlayer : pb::IExtensible, pb::IProtoObject {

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
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 2320329242u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
		public string p_typeName { get { return "CSLatelyFightPlayer"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(CSLatelyFightPlayer);
	}

    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"DSCLatelyFightPlayer")]
    public class DSCLatelyFightPlayer : pb::IExtensible, pb::IProtoObject {

		/// <summary>
		/// Readonly and created with the object, so player_data is never null. Because there is no
		/// setter, protobuf-net adds decoded elements to this existing list, and callers fill it
		/// with Add.
		/// </summary>
		private readonly scg::List<LatelyFightPlayer> _player_data = new scg::List<LatelyFightPlayer>();
		/// <summary>
		/// No IsRequired or Specified pair here: each element is written as its own length-prefixed
		/// entry under field 1, and an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"player_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public scg::List<LatelyFightPlayer> player_data
		{
			get { return _player_data; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 846106352u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.DSC; } }
		public string p_typeName { get { return "DSCLatelyFightPlayer"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(DSCLatelyFightPlayer);
	}

    /// <summary>
    /// Same single-field layout as CSLatelyFightPlayer, so both encode to the same bytes for the
    /// same player_guid; only their p_ members differ.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"CSNearbyPlayer")]
    public class CSNearbyPlayer : pb::IExtensible, pb::IProtoObject {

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
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 1744056486u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.CS; } }
		public string p_typeName { get { return "CSNearbyPlayer"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(CSNearbyPlayer);
	}

    /// <summary>
    /// Combines a scalar and a list: player_guid in field 1 and repeated LatelyFightPlayer entries
    /// in field 2. Its direction tag is SC, not DSC as in the other types that carry results.
    /// </summary>
    [global::System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"SCNearbyPlayer")]
    public class SCNearbyPlayer : pb::IExtensible, pb::IProtoObject {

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
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		/// <summary>
		/// Same list handling as in DSCLatelyFightPlayer, but numbered 2 because field 1 holds
		/// player_guid.
		/// </summary>
		private readonly scg::List<LatelyFightPlayer> _player_data = new scg::List<LatelyFightPlayer>();
		[global::ProtoBuf.ProtoMember(2, Name=@"player_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public scg::List<LatelyFightPlayer> player_data
		{
			get { return _player_data; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
			{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 1353957555u; } }
		public pb::ProtoType p_protoType { get { return pb::ProtoType.SC; } }
		public string p_typeName { get { return "SCNearbyPlayer"; } }
		public global::System.Type p_type { get { return p_cacheType; } }
		public static global::System.Type p_cacheType = typeof(SCNearbyPlayer);
	}

    #endregion
}

#endregion Designer generated code

/*
 * Protobuf-net message types for legion donations: a request carrying player guid, donation id,
 * donation type and message guid; a reply carrying a response code; and a DSCDonation message
 * holding a mode flag and a list of DonationInfo records. Each optional scalar keeps a nullable
 * backing field, and its Specified and ShouldSerialize members tell the serializer whether the
 * field is written at all. The three top-level messages also expose a fixed message id, a
 * ProtoType tag and a cached Type through IProtoObject, while DonationInfo is only ever nested.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace msgmodel
{
	#region Proto
	/// <summary>
	/// 军团捐赠
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLegionDonateToPlayer")]
	public class CSLegionDonateToPlayer : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		/// <summary>
		/// A new instance has every optional field unset, so serializing it right away writes no
		/// scalar fields.
		/// </summary>
		public CSLegionDonateToPlayer() { }

		/// <summary>
		/// Null means the field was never set or was reset; the public getter still returns 0 in
		/// that case.
		/// </summary>
		private ulong? _playerGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong playerGuid
		{
			get { return _playerGuid ?? default(ulong); }
			set { _playerGuid = value; }
		}
		/// <summary>
		/// Setting this to true on an unset field stores the getter's default, so an unset guid
		/// becomes 0 and is then written; setting false clears it to null; setting the value it
		/// already reports changes nothing.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		public bool playerGuidSpecified { get { return _playerGuid != null; } set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null; } }
		/// <summary>
		/// protobuf-net calls this by naming convention and skips field 1 when it returns false, so
		/// an unset guid is absent on the wire rather than sent as 0.
		/// </summary>
		private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
		/// <summary>
		/// Same as setting playerGuidSpecified to false: the field goes back to null and is no
		/// longer serialized.
		/// </summary>
		public void ResetplayerGuid() { playerGuidSpecified = false; }


		private int? _donationId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"donationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int donationId
		{
			get { return _donationId ?? default(int); }
			set { _donationId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool donationIdSpecified { get { return _donationId != null; } set { if (value == (_donationId == null)) _donationId = value ? this.donationId : (int?)null; } }
		private bool ShouldSerializedonationId() { return donationIdSpecified; }
		public void ResetdonationId() { donationIdSpecified = false; }


		/// <summary>
		/// The reset pattern is the same as for playerGuid, but an unset value reads as
		/// DonationType_KingChip instead of 0.
		/// </summary>
		private DonationType? _eType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"eType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DonationType eType
		{
			// Callers cannot tell an unset type from an explicit DonationType_KingChip through
			// this getter; eTypeSpecified makes the difference.
			get { return _eType ?? DonationType.DonationType_KingChip; }
			set { _eType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool eTypeSpecified { get { return _eType != null; } set { if (value == (_eType == null)) _eType = value ? this.eType : (DonationType?)null; } }
		private bool ShouldSerializeeType() { return eTypeSpecified; }
		public void ReseteType() { eTypeSpecified = false; }


		private ulong? _msg_guid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"msg_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong msg_guid
		{
			get { return _msg_guid ?? default(ulong); }
			set { _msg_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool msg_guidSpecified { get { return _msg_guid != null; } set { if (value == (_msg_guid == null)) _msg_guid = value ? this.msg_guid : (ulong?)null; } }
		private bool ShouldSerializemsg_guid() { return msg_guidSpecified; }
		public void Resetmsg_guid() { msg_guidSpecified = false; }

		/// <summary>
		/// Stores fields that arrive with unknown tags during deserialization; it stays null until
		/// GetExtensionObject is called with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Constant id that identifies this message type; the reply and DSCDonation each return a
		/// different constant.
		/// </summary>
		public uint p_msgId
		{ get { return 3615007460; } }

		public ProtoBuf.ProtoType p_protoType
		{ get { return ProtoBuf.ProtoType.CS; } }

		/// <summary>
		/// Shared by all instances so p_type returns the same Type object without calling typeof
		/// each time.
		/// </summary>
		public static System.Type p_cacheType = typeof(CSLegionDonateToPlayer);

		public string p_typeName
		{ get { return "CSLegionDonateToPlayer"; } }

		public System.Type p_type
		{ get { return p_cacheType; } }

	}

	/// <summary>
	/// 军团捐赠的回复
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLegionDonateToPlayer")]
	public class SCLegionDonateToPlayer : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public SCLegionDonateToPlayer() { }

		/// <summary>
		/// Field 1 of the reply; when it is absent from the received bytes the backing field stays
		/// null.
		/// </summary>
		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// An unset code reads as ResponseCode.fail, so a reply without field 1 is treated as a
			// failure by anyone checking code alone.
			get { return _code ?? ResponseCode.fail; }
			set { _code = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified { get { return _code != null; } set { if (value == (_code == null)) _code = value ? this.code : (ResponseCode?)null; } }
		private bool ShouldSerializecode() { return codeSpecified; }
		public void Resetcode() { codeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId
		{ get { return 2667520107; } }

		/// <summary>
		/// Tags the reply as SC where the request is tagged CS.
		/// </summary>
		public ProtoBuf.ProtoType p_protoType
		{ get { return ProtoBuf.ProtoType.SC; } }

		public static System.Type p_cacheType = typeof(SCLegionDonateToPlayer);

		public string p_typeName
		{ get { return "SCLegionDonateToPlayer"; } }

		public System.Type p_type
		{ get { return p_cacheType; } }

	}

	/// <summary>
	/// 捐赠额信息结构定义
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DonationInfo")]
	public class DonationInfo : global::ProtoBuf.IExtensible
	{
		public DonationInfo() { }

		/// <summary>
		/// Strings use the same null-means-unset rule as the nullable numbers.
		/// </summary>
		private string _playerName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerName
		{
			// An unset name reads as an empty string, so playerNameSpecified is the only way to
			// tell it from a name explicitly set to "".
			get { return _playerName ?? ""; }
			set { _playerName = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool playerNameSpecified { get { return _playerName != null; } set { if (value == (_playerName == null)) _playerName = value ? this.playerName : (string)null; } }
		private bool ShouldSerializeplayerName() { return playerNameSpecified; }
		public void ResetplayerName() { playerNameSpecified = false; }


		private int? _donationId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"donationId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int donationId
		{
			get { return _donationId ?? default(int); }
			set { _donationId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool donationIdSpecified { get { return _donationId != null; } set { if (value == (_donationId == null)) _donationId = value ? this.donationId : (int?)null; } }
		private bool ShouldSerializedonationId() { return donationIdSpecified; }
		public void ResetdonationId() { donationIdSpecified = false; }


		/// <summary>
		/// Field 3; an unset amount reads as 0, which equals an explicit 0 unless
		/// donationNumSpecified is checked.
		/// </summary>
		private int? _donationNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"donationNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int donationNum
		{
			get { return _donationNum ?? default(int); }
			set { _donationNum = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool donationNumSpecified { get { return _donationNum != null; } set { if (value == (_donationNum == null)) _donationNum = value ? this.donationNum : (int?)null; } }
		private bool ShouldSerializedonationNum() { return donationNumSpecified; }
		public void ResetdonationNum() { donationNumSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// 登陆时发送军团捐赠的最新二条记录
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DSCDonation")]
	public class DSCDonation : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
	{
		public DSCDonation() { }

		private DSCDonation.Type? _eType;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"eType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DSCDonation.Type eType
		{
			// An unset mode reads as Online, the enum value 0.
			get { return _eType ?? DSCDonation.Type.Online; }
			set { _eType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool eTypeSpecified { get { return _eType != null; } set { if (value == (_eType == null)) _eType = value ? this.eType : (DSCDonation.Type?)null; } }
		private bool ShouldSerializeeType() { return eTypeSpecified; }
		public void ReseteType() { eTypeSpecified = false; }

		/// <summary>
		/// Readonly with no setter: the deserializer adds received items to this same list, and
		/// callers fill it with Add rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DonationInfo> _sDonationData = new global::System.Collections.Generic.List<DonationInfo>();
		/// <summary>
		/// A repeated field with no Specified pair; an empty list writes nothing, and each
		/// DonationInfo is written as its own nested entry.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = @"sDonationData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<DonationInfo> sDonationData
		{
			get { return _sDonationData; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId
		{ get { return 2095991658; } }

		/// <summary>
		/// Tags this message as DSC, separate from the CS request and SC reply.
		/// </summary>
		public ProtoBuf.ProtoType p_protoType
		{ get { return ProtoBuf.ProtoType.DSC; } }

		public static System.Type p_cacheType = typeof(DSCDonation);

		public string p_typeName
		{ get { return "DSCDonation"; } }

		public System.Type p_type
		{ get { return p_cacheType; } }

		#region Nested Type Declarations
		/// <summary>
		/// Nested enum used only by eType; its ProtoEnum values match the C# values, so the wire
		/// carries 0 or 1.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name = @"Type")]
		public enum Type
		{
			/// <summary>
			/// Value 0 is also what the eType getter returns when the field is unset.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name = @"Online", Value = 0)]
			Online = 0,
			[global::ProtoBuf.ProtoEnum(Name = @"OffLine", Value = 1)]
			OffLine = 1,
		}
		#endregion
	}
	#endregion
}

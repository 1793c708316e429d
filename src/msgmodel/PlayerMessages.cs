// 改名、编辑资料、兑换礼包码、摇杆设置、新手引导进度的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// EditInfo has no message id and travels inside CSEditInfo.info rather than on its own.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"EditInfo")]
	public class EditInfo : Extensible
	{
		[ProtoMember(1, Name=@"description")] public string description { get; set; }
		/// <summary>
		/// sex and country are plain ints with no range checked here, and a reader sees 0 when they
		/// were left out.
		/// </summary>
		[ProtoMember(2, Name=@"sex")] public int sex { get; set; }
		[ProtoMember(3, Name=@"header")] public string header { get; set; }
		[ProtoMember(4, Name=@"country")] public int country { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"CSChangeName")]
	public class CSChangeName : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// name is null when not sent, and this class sets no length limit.
		/// </summary>
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		public uint p_msgId { get { return 3721766129; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSChangeName"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSChangeName);
	}

	[System.Serializable, ProtoContract(Name=@"SCChangeName")]
	public class SCChangeName : Extensible, IProtoObject
	{
		/// <summary>
		/// code starts as fail, and IsRequired writes it even at that default, so the client always
		/// receives an explicit result.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2524968182; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCChangeName"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCChangeName);
	}

	/// <summary>
	/// The whole EditInfo goes in one message, so all four profile fields are sent together.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSEditInfo")]
	public class CSEditInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// This nested message is null when left unset, and protobuf-net then writes nothing for
		/// field 2.
		/// </summary>
		[ProtoMember(2, Name=@"info")] public EditInfo info { get; set; }
		public uint p_msgId { get { return 3737809433; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSEditInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSEditInfo);
	}

	[System.Serializable, ProtoContract(Name=@"SCEditInfo")]
	public class SCEditInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 3948525090; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCEditInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCEditInfo);
	}

	[System.Serializable, ProtoContract(Name=@"CSPlayerExchangeGift")]
	public class CSPlayerExchangeGift : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// The gift code is sent exactly as set; nothing in this class trims or validates it.
		/// </summary>
		[ProtoMember(2, Name=@"gift_code")] public string gift_code { get; set; }
		public uint p_msgId { get { return 2518562802; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSPlayerExchangeGift"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSPlayerExchangeGift);
	}

	[System.Serializable, ProtoContract(Name=@"SCPlayerExchangeGift")]
	public class SCPlayerExchangeGift : Extensible, IProtoObject
	{
		/// <summary>
		/// Only a result code comes back; ResponseCodeUtil.ResponseCodeMes turns any non-success
		/// value into a tip string.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2245291727; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCPlayerExchangeGift"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCPlayerExchangeGift);
	}

	[System.Serializable, ProtoContract(Name=@"CSPlayerSetFixedRocker")]
	public class CSPlayerSetFixedRocker : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// false is the default, so turning the fixed rocker off writes nothing for field 2, and
		/// the reader still gets false.
		/// </summary>
		[ProtoMember(2, Name=@"bFixedRocker")] public bool bFixedRocker { get; set; }
		public uint p_msgId { get { return 3042089958; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSPlayerSetFixedRocker"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSPlayerSetFixedRocker);
	}

	[System.Serializable, ProtoContract(Name=@"SCPlayerSetFixedRocker")]
	public class SCPlayerSetFixedRocker : Extensible, IProtoObject
	{
		/// <summary>
		/// This response follows the same pattern: code starts as fail and is written even at that
		/// value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 4241824105; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCPlayerSetFixedRocker"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCPlayerSetFixedRocker);
	}

	[System.Serializable, ProtoContract(Name=@"CSUpdateGuidevar")]
	public class CSUpdateGuidevar : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// An int that decodes as 0 when not sent, so a reader cannot tell an explicit 0 from an
		/// unsent field.
		/// </summary>
		[ProtoMember(2, Name=@"guideVar")] public int guideVar { get; set; }
		public uint p_msgId { get { return 2534168335; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSUpdateGuidevar"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSUpdateGuidevar);
	}
}

// 邮件的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// TYPE_RAW is 0, the protobuf default, so a Mail whose type was never set reads back as
	/// TYPE_RAW.
	/// </summary>
	[ProtoContract(Name=@"MailType")]
	public enum MailType { TYPE_RAW = 0 }

	/// <summary>
	/// Mail does not implement IProtoObject and has no message id of its own; in these files it is
	/// carried inside MailRsparray.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"Mail")]
	public class Mail : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"type")] public MailType type { get; set; }
		[ProtoMember(3, Name=@"name")] public string name { get; set; }
		[ProtoMember(4, Name=@"content")] public string content { get; set; }
		[ProtoMember(5, Name=@"sendTime")] public long sendTime { get; set; }
		/// <summary>
		/// stat uses the nested MailStat enum, so a mail with no stat on the wire reads as Unread
		/// (0).
		/// </summary>
		[ProtoMember(6, Name=@"stat")] public MailStat stat { get; set; }
		/// <summary>
		/// The list is get-only and created with the object, so it is never null. protobuf-net adds
		/// decoded rewards into it, and an empty list writes nothing for field 7.
		/// </summary>
		[ProtoMember(7, Name=@"rewards")] public List<Reward> rewards { get; } = new List<Reward>();
		/// <summary>
		/// Values go out as integers, so Unread 0, Read 1 and ReceiveReward 2 must keep their
		/// numbers once both sides use them.
		/// </summary>
		[ProtoContract(Name=@"MailStat")]
		public enum MailStat { Unread = 0, Read = 1, ReceiveReward = 2 }
	}

	[System.Serializable, ProtoContract(Name=@"MailRsparray")]
	public class MailRsparray : Extensible
	{
		/// <summary>
		/// This wraps the mail list in its own message, so SCReadMail can carry the whole list in
		/// its single result field.
		/// </summary>
		[ProtoMember(1, Name=@"array")] public List<Mail> array { get; } = new List<Mail>();
	}

	[System.Serializable, ProtoContract(Name=@"CSLoadMail")]
	public class CSLoadMail : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 901215796; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLoadMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLoadMail);
	}

	[System.Serializable, ProtoContract(Name=@"SCLoadMail")]
	public class SCLoadMail : Extensible, IProtoObject
	{
		/// <summary>
		/// The code is the only field in this response. It starts as fail and IsRequired writes it
		/// even at that value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2404879; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLoadMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLoadMail);
	}

	[System.Serializable, ProtoContract(Name=@"CSReadMail")]
	public class CSReadMail : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// Several mail uids go in one request. The list is never null, and an empty list encodes
		/// to nothing.
		/// </summary>
		[ProtoMember(2, Name=@"uids")] public List<ulong> uids { get; } = new List<ulong>();
		public uint p_msgId { get { return 4140997239; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSReadMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSReadMail);
	}

	[System.Serializable, ProtoContract(Name=@"SCReadMail")]
	public class SCReadMail : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		/// <summary>
		/// result is null when the sender did not set it, even if code is success, since nothing
		/// here ties the two fields together.
		/// </summary>
		[ProtoMember(2, Name=@"result")] public MailRsparray result { get; set; }
		public uint p_msgId { get { return 3275841100; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCReadMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCReadMail);
	}

	[System.Serializable, ProtoContract(Name=@"CSMailDelet")]
	public class CSMailDelet : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// maiUids is only the wire name; field number 2 is what decoding matches.
		/// </summary>
		[ProtoMember(2, Name=@"maiUids")] public List<ulong> maiUids { get; } = new List<ulong>();
		public uint p_msgId { get { return 390019066; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSMailDelet"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSMailDelet);
	}

	[System.Serializable, ProtoContract(Name=@"SCMailDelet")]
	public class SCMailDelet : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 1191971329; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCMailDelet"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCMailDelet);
	}

	/// <summary>
	/// With no members, this encodes to an empty body.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"GMMailtext")]
	public class GMMailtext : Extensible
	{
	}
}

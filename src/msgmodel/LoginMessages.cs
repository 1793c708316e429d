// 登录、进入游戏、重连、心跳的协议消息（字段号由本项目定，客户端与服务器替身共用这些类）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// Values travel as their integers, so the numbers must not change. Win is 0, which
	/// protobuf-net treats as the default, so a CSLoginVerify whose osType was never set reads back
	/// as Win.
	/// </summary>
	[ProtoContract(Name=@"OSType")]
	public enum OSType { Win = 0, Android = 1, IOS = 2 }

	/// <summary>
	/// Extensible is protobuf-net's base for keeping fields the receiver does not know, so extra
	/// fields from a newer sender survive a decode and re-encode. The p_ members implement
	/// IProtoObject and put nothing on the wire, since only ProtoMember properties are serialized.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSLogin")]
	public class CSLogin : Extensible, IProtoObject
	{
		/// <summary>
		/// Field number 1 is what goes on the wire, not the name, so renumbering this field, or
		/// reusing 1 for another field, breaks decoding between builds that disagree.
		/// </summary>
		[ProtoMember(1, Name=@"version")] public string version { get; set; }
		/// <summary>
		/// A constant per class, so even a freshly created instance with no fields set already
		/// reports its message id.
		/// </summary>
		public uint p_msgId { get { return 1908964423; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLogin"; } }
		public System.Type p_type { get { return p_cacheType; } }
		/// <summary>
		/// This is set once when the class is initialised, and p_type returns this shared Type
		/// object instead of evaluating typeof on each call. It is a public static field, so
		/// assigning to it changes p_type for every instance.
		/// </summary>
		public static System.Type p_cacheType = typeof(CSLogin);
	}

	[System.Serializable, ProtoContract(Name=@"SCLogin")]
	public class SCLogin : Extensible, IProtoObject
	{
		/// <summary>
		/// Starts as fail, so a response built without setting code reports failure. IsRequired
		/// makes protobuf-net write the field even at its default value, so the receiver gets an
		/// explicit code either way.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2081632036; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLogin"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLogin);
	}

	[System.Serializable, ProtoContract(Name=@"CSLoginVerify")]
	public class CSLoginVerify : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"account")] public string account { get; set; }
		[ProtoMember(2, Name=@"password")] public string password { get; set; }
		/// <summary>
		/// The spelling verfiy_type is only the contract name; decoding matches on field number 3.
		/// </summary>
		[ProtoMember(3, Name=@"verfiy_type")] public VerfiyType verfiy_type { get; set; }
		[ProtoMember(4, Name=@"osType")] public OSType osType { get; set; }
		[ProtoMember(5, Name=@"region")] public RegionType region { get; set; }
		[ProtoMember(6, Name=@"session")] public string session { get; set; }
		[ProtoMember(7, Name=@"deviceId")] public string deviceId { get; set; }
		[ProtoMember(8, Name=@"channelNum")] public int channelNum { get; set; }
		public uint p_msgId { get { return 3716535916; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLoginVerify"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLoginVerify);
	}

	[System.Serializable, ProtoContract(Name=@"SCLoginVerify")]
	public class SCLoginVerify : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		/// <summary>
		/// gateway_ip is null and gateway_port is 0 when the sender left them unset, so a reader
		/// has to check both before using them as an address.
		/// </summary>
		[ProtoMember(2, Name=@"gateway_ip")] public string gateway_ip { get; set; }
		[ProtoMember(3, Name=@"gateway_port")] public int gateway_port { get; set; }
		[ProtoMember(4, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// This has the same name and int type as CSLoadPlayerData.last_where, but it is field 2
		/// there and field 5 here. Field numbers are per message, so the two do not need to agree.
		/// </summary>
		[ProtoMember(5, Name=@"last_where")] public int last_where { get; set; }
		public uint p_msgId { get { return 1746430586; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLoginVerify"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLoginVerify);
	}

	[System.Serializable, ProtoContract(Name=@"CSEnterGame")]
	public class CSEnterGame : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"param2")] public int param2 { get; set; }
		public uint p_msgId { get { return 312692467; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSEnterGame"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSEnterGame);
	}

	[System.Serializable, ProtoContract(Name=@"SCEnterGame")]
	public class SCEnterGame : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		[ProtoMember(2, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 1116762888; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCEnterGame"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCEnterGame);
	}

	[System.Serializable, ProtoContract(Name=@"CSLoadPlayerData")]
	public class CSLoadPlayerData : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"last_where")] public int last_where { get; set; }
		[ProtoMember(3, Name=@"load_type")] public int load_type { get; set; }
		/// <summary>
		/// lang is an enum sent as its integer, and a reader sees the enum's 0 value when it was
		/// not set.
		/// </summary>
		[ProtoMember(4, Name=@"lang")] public GMLanguageType lang { get; set; }
		public uint p_msgId { get { return 3204363222; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLoadPlayerData"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLoadPlayerData);
	}

	[System.Serializable, ProtoContract(Name=@"SCLoadPlayerData")]
	public class SCLoadPlayerData : Extensible, IProtoObject
	{
		/// <summary>
		/// A nested message that stays null when the sender left it out, so readers must test it
		/// before use.
		/// </summary>
		[ProtoMember(1, Name=@"user_data")] public User user_data { get; set; }
		[ProtoMember(2, Name=@"type")] public int type { get; set; }
		public uint p_msgId { get { return 1662468331; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLoadPlayerData"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLoadPlayerData);
	}

	[System.Serializable, ProtoContract(Name=@"CSReconnect")]
	public class CSReconnect : Extensible, IProtoObject
	{
		/// <summary>
		/// This is a ulong, the same type as DSCClientCookie.cookie, so a value received there fits
		/// here unchanged.
		/// </summary>
		[ProtoMember(1, Name=@"cookie")] public ulong cookie { get; set; }
		public uint p_msgId { get { return 2435669298; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSReconnect"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSReconnect);
	}

	[System.Serializable, ProtoContract(Name=@"SCReconnect")]
	public class SCReconnect : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"server_id")] public int server_id { get; set; }
		public uint p_msgId { get { return 3239993545; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCReconnect"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCReconnect);
	}

	/// <summary>
	/// This class has no ProtoMember properties, so it encodes to an empty body and all it conveys
	/// is its type and p_msgId.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSPing")]
	public class CSPing : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 3914877860; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSPing"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSPing);
	}

	[System.Serializable, ProtoContract(Name=@"SCPing")]
	public class SCPing : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 3038251975; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCPing"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCPing);
	}

	[System.Serializable, ProtoContract(Name=@"DSCClientCookie")]
	public class DSCClientCookie : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"cookie")] public ulong cookie { get; set; }
		[ProtoMember(2, Name=@"serverId")] public int serverId { get; set; }
		public uint p_msgId { get { return 4122676543; } }
		/// <summary>
		/// DSC is the third ProtoType value used in this file, besides CS and SC.
		/// </summary>
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCClientCookie"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCClientCookie);
	}

	[System.Serializable, ProtoContract(Name=@"DSCReturnLogin")]
	public class DSCReturnLogin : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 976865343; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCReturnLogin"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCReturnLogin);
	}

	[System.Serializable, ProtoContract(Name=@"DSCPushServerTime")]
	public class DSCPushServerTime : Extensible, IProtoObject
	{
		/// <summary>
		/// A long that decodes as 0 when the field was not sent, so an unsent time and a real 0
		/// look the same.
		/// </summary>
		[ProtoMember(1, Name=@"serverTime")] public long serverTime { get; set; }
		public uint p_msgId { get { return 367722094; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCPushServerTime"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCPushServerTime);
	}
}

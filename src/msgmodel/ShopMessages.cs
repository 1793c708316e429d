// 商店购买与看广告领奖的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[System.Serializable, ProtoContract(Name=@"CSBuy")]
	public class CSBuy : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// The nested enum Type hides System.Type inside CSBuy. That is why p_type and p_cacheType
		/// must write System.Type in full, and CSKanGuangGao has the same need.
		/// </summary>
		[ProtoMember(2, Name=@"type")] public Type type { get; set; }
		[ProtoMember(3, Name=@"buyId")] public int buyId { get; set; }
		[ProtoMember(4, Name=@"moneyType")] public ShoppingType moneyType { get; set; }
		/// <summary>
		/// num is a plain int with no range check in this class, and an absent num reads as 0.
		/// </summary>
		[ProtoMember(5, Name=@"num")] public int num { get; set; }
		/// <summary>
		/// king is 0, so a CSBuy whose type was never set is read by the receiver as a king
		/// purchase.
		/// </summary>
		[ProtoContract(Name=@"Type")]
		public enum Type { king = 0, Soldier = 1, skin = 2, emoji = 3 }
		public uint p_msgId { get { return 3681575836; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSBuy"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSBuy);
	}

	[System.Serializable, ProtoContract(Name=@"CSKanGuangGao")]
	public class CSKanGuangGao : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"openType")] public Type openType { get; set; }
		[ProtoContract(Name=@"Type")]
		public enum Type { AvidlyReward = 0 }
		public uint p_msgId { get { return 1160121129; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSKanGuangGao"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSKanGuangGao);
	}

	[System.Serializable, ProtoContract(Name=@"SCKanGuangGao")]
	public class SCKanGuangGao : Extensible, IProtoObject
	{
		/// <summary>
		/// IsRequired makes protobuf-net write code even at its default. The initializer means a
		/// newly built reply says fail until code is set to something else.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 4038833983; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCKanGuangGao"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCKanGuangGao);
	}
}

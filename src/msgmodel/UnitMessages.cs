// 统帅、战士的升级与更换的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[System.Serializable, ProtoContract(Name=@"CSLevelUpUnit")]
	public class CSLevelUpUnit : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// king is 0, so a request whose uptype was never set is read as a king upgrade.
		/// </summary>
		[ProtoMember(2, Name=@"uptype")] public UpType uptype { get; set; }
		/// <summary>
		/// uid has the same ulong type as King.uid and Soldier.uid, the entries held in User.kings
		/// and User.soldiers.
		/// </summary>
		[ProtoMember(3, Name=@"uid")] public ulong uid { get; set; }
		[ProtoContract(Name=@"UpType")]
		public enum UpType { king = 0, Soldier = 1 }
		/// <summary>
		/// The p_ getters are not ProtoMembers, so only player_guid, uptype and uid travel on the
		/// wire.
		/// </summary>
		public uint p_msgId { get { return 1893507865; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLevelUpUnit"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLevelUpUnit);
	}

	[System.Serializable, ProtoContract(Name=@"SCLevelUpUnit")]
	public class SCLevelUpUnit : Extensible, IProtoObject
	{
		/// <summary>
		/// IsRequired forces code onto the wire even at its default. The initializer makes an
		/// untouched reply report fail.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 3309379343; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLevelUpUnit"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLevelUpUnit);
	}

	[System.Serializable, ProtoContract(Name=@"CSChangeKing")]
	public class CSChangeKing : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// kingId is an int, like User.kingId, whereas CSLevelUpUnit addresses a unit by its ulong
		/// uid.
		/// </summary>
		[ProtoMember(2, Name=@"kingId")] public int kingId { get; set; }
		public uint p_msgId { get { return 3638405107; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSChangeKing"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSChangeKing);
	}

	[System.Serializable, ProtoContract(Name=@"SCChangeKing")]
	public class SCChangeKing : Extensible, IProtoObject
	{
		/// <summary>
		/// This reply follows the same required-code pattern as SCLevelUpUnit, starting at fail
		/// until it is set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2474113012; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCChangeKing"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCChangeKing);
	}
}

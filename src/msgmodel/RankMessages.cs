// 排行榜的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[System.Serializable, ProtoContract(Name=@"CSReqRank")]
	public class CSReqRank : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// rank_type selects the ranking asked for, and an unset value decodes as the enum's 0
		/// member.
		/// </summary>
		[ProtoMember(2, Name=@"rank_type")] public RankType rank_type { get; set; }
		public uint p_msgId { get { return 194938024; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSReqRank"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSReqRank);
	}

	[System.Serializable, ProtoContract(Name=@"SCReqRank")]
	public class SCReqRank : Extensible, IProtoObject
	{
		/// <summary>
		/// This reply has no code field, unlike most SC messages in these files. An empty reply
		/// decodes as an empty list, never null.
		/// </summary>
		[ProtoMember(1, Name=@"rank_data")] public List<RankData> rank_data { get; } = new List<RankData>();
		public uint p_msgId { get { return 2136516359; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCReqRank"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCReqRank);
	}

	/// <summary>
	/// One row of a ranking. Nothing here stores a position, so a row's rank is its index in
	/// rank_data.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"RankData")]
	public class RankData : Extensible
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		[ProtoMember(3, Name=@"header")] public string header { get; set; }
		[ProtoMember(4, Name=@"country")] public int country { get; set; }
		/// <summary>
		/// ladder_id, ladder_star and battle_score are ints that decode as 0 when not sent, so an
		/// unsent value and a real 0 look the same.
		/// </summary>
		[ProtoMember(5, Name=@"ladder_id")] public int ladder_id { get; set; }
		[ProtoMember(6, Name=@"ladder_star")] public int ladder_star { get; set; }
		[ProtoMember(7, Name=@"battle_score")] public int battle_score { get; set; }
	}

	/// <summary>
	/// Neither CSReqLegionRank nor SCReqLegionRank has ProtoMember properties, so both encode to
	/// empty bodies.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSReqLegionRank")]
	public class CSReqLegionRank : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 1651672009; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSReqLegionRank"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSReqLegionRank);
	}

	[System.Serializable, ProtoContract(Name=@"SCReqLegionRank")]
	public class SCReqLegionRank : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 4025985884; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCReqLegionRank"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCReqLegionRank);
	}
}

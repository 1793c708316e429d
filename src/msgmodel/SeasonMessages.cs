// 赛季结束、赛季奖励、段位继承的推送（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[System.Serializable, ProtoContract(Name=@"DSCSeasonData")]
	public class DSCSeasonData : Extensible, IProtoObject
	{
		/// <summary>
		/// seasonEndTime is a long whose unit is not fixed here. An absent field and an explicit 0
		/// both read back as 0.
		/// </summary>
		[ProtoMember(1, Name=@"seasonEndTime")] public long seasonEndTime { get; set; }
		/// <summary>
		/// In every message class here, the p_ members are plain getters without ProtoMember, so
		/// they are never serialized. p_msgId returns a fixed constant that differs from every
		/// other message shown.
		/// </summary>
		public uint p_msgId { get { return 4049521369; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCSeasonData"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCSeasonData);
	}

	[System.Serializable, ProtoContract(Name=@"DSCSeasonReward")]
	public class DSCSeasonReward : Extensible, IProtoObject
	{
		/// <summary>
		/// The list holds one SeasonReward per entry. It is get-only and never null, and an empty
		/// list is sent as no field at all.
		/// </summary>
		[ProtoMember(1, Name=@"reward_data")] public List<SeasonReward> reward_data { get; } = new List<SeasonReward>();
		public uint p_msgId { get { return 3039455423; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCSeasonReward"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCSeasonReward);
	}

	[System.Serializable, ProtoContract(Name=@"SeasonReward")]
	public class SeasonReward : Extensible
	{
		/// <summary>
		/// ladder_id and reward_id are independent ints, and nothing here ties one to the other.
		/// </summary>
		[ProtoMember(1, Name=@"ladder_id")] public int ladder_id { get; set; }
		[ProtoMember(2, Name=@"reward_id")] public int reward_id { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"DSCPlayerInheritLadder")]
	public class DSCPlayerInheritLadder : Extensible, IProtoObject
	{
		/// <summary>
		/// Both ids are plain ints, so a receiver cannot tell an unset id from an explicit 0.
		/// </summary>
		[ProtoMember(1, Name=@"last_season_free_ladderId")] public int last_season_free_ladderId { get; set; }
		[ProtoMember(2, Name=@"inherit_free_ladderId")] public int inherit_free_ladderId { get; set; }
		public uint p_msgId { get { return 1119892761; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCPlayerInheritLadder"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCPlayerInheritLadder);
	}
}

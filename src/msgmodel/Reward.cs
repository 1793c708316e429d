// 奖励与奖励推送（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[ProtoContract(Name=@"Reward")]
	public partial class Reward : Extensible
	{
		/// <summary>
		/// Reward is an element type rather than a message: it has no IProtoObject members and
		/// travels inside lists such as DSCPushReward.pushRewards. An absent id or num reads as 0.
		/// </summary>
		[ProtoMember(1, Name=@"type")] public RewardType type { get; set; }
		[ProtoMember(2, Name=@"id")] public int id { get; set; }
		[ProtoMember(3, Name=@"num")] public int num { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"DSCPushReward")]
	public class DSCPushReward : Extensible, IProtoObject
	{
		/// <summary>
		/// The list is get-only and created empty, so it is never null. Decoding adds entries to
		/// it, and an empty list puts nothing on the wire.
		/// </summary>
		[ProtoMember(1, Name=@"pushRewards")] public List<Reward> pushRewards { get; } = new List<Reward>();
		[ProtoMember(2, Name=@"boxId")] public int boxId { get; set; }
		public uint p_msgId { get { return 806374544; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCPushReward"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCPushReward);
	}
}

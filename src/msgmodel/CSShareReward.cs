// 分享领奖请求（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// Carries only player_guid; the p_ members give the fixed message number, ProtoType.CS and
	/// type name, the same for every instance.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSShareReward")]
	public class CSShareReward : Extensible, IProtoObject
	{
		/// <summary>
		/// Tag 1 is the wire number, and peers must use the same one.
		/// </summary>
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 1905562293; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSShareReward"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSShareReward);
	}
}

// 军团的协议消息与枚举（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// Legion enums go on the wire as their numbers: appending members keeps existing values, while
	/// renumbering changes what peers read.
	/// </summary>
	[ProtoContract(Name=@"LegionPosition")]
	public enum LegionPosition { LegionPos_Chief = 0, LegionPos_DeputyChief = 1, LegionPos_Elder = 2, LegionPos_Mem = 3 }

	[ProtoContract(Name=@"LegionJoinType")]
	public enum LegionJoinType { LJT_Anyone = 0, LJT_Review = 1, LJT_Reuse = 2 }

	/// <summary>
	/// LegionMsgType has one member, LMT_Chat, at 0, which is also its default.
	/// </summary>
	[ProtoContract(Name=@"LegionMsgType")]
	public enum LegionMsgType { LMT_Chat = 0 }

	[ProtoContract(Name=@"DonationType")]
	public enum DonationType { DonationType_KingChip = 0 }

	/// <summary>
	/// The request carries only player_guid; SCReqLegionList answers with a list of LegionBaseData.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSReqLegionList")]
	public class CSReqLegionList : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 2088410838; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSReqLegionList"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSReqLegionList);
	}

	[System.Serializable, ProtoContract(Name=@"SCReqLegionList")]
	public class SCReqLegionList : Extensible, IProtoObject
	{
		/// <summary>
		/// legionList is created empty and filled in place on read, so an empty reply gives an
		/// empty list.
		/// </summary>
		[ProtoMember(1, Name=@"legionList")] public List<LegionBaseData> legionList { get; } = new List<LegionBaseData>();
		public uint p_msgId { get { return 4060067395; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCReqLegionList"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCReqLegionList);
	}

	[System.Serializable, ProtoContract(Name=@"CSSearchLegion")]
	public class CSSearchLegion : Extensible, IProtoObject
	{
		/// <summary>
		/// These guid members are named playerGuid and legionGuid, where other requests use
		/// player_guid.
		/// </summary>
		[ProtoMember(1, Name=@"playerGuid")] public ulong playerGuid { get; set; }
		[ProtoMember(2, Name=@"legionGuid")] public ulong legionGuid { get; set; }
		public uint p_msgId { get { return 345769405; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSSearchLegion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSSearchLegion);
	}

	[System.Serializable, ProtoContract(Name=@"SCSearchLegion")]
	public class SCSearchLegion : Extensible, IProtoObject
	{
		/// <summary>
		/// code is always written, even at its default value, and a local instance reports
		/// ResponseCode.fail until code is set. legionData stays null when absent, and memInfos is
		/// never null.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		[ProtoMember(2, Name=@"legionData")] public LegionBaseData legionData { get; set; }
		[ProtoMember(3, Name=@"memInfos")] public List<LegionMemInfo> memInfos { get; } = new List<LegionMemInfo>();
		public uint p_msgId { get { return 601617832; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCSearchLegion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCSearchLegion);
	}

	/// <summary>
	/// From here on the classes declare no ProtoMember, so each serializes to an empty body plus
	/// any extension data Extensible keeps. Only p_msgId, p_protoType and p_typeName set them
	/// apart.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSLeaderPromotion")]
	public class CSLeaderPromotion : Extensible, IProtoObject
	{
		/// <summary>
		/// These get-only members return the same values for every instance.
		/// </summary>
		public uint p_msgId { get { return 3876153324; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLeaderPromotion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		/// <summary>
		/// p_cacheType is set once by the static initializer before the class is first used, so
		/// p_type returns the stored Type without calling typeof.
		/// </summary>
		public static System.Type p_cacheType = typeof(CSLeaderPromotion);
	}

	[System.Serializable, ProtoContract(Name=@"SCLeaderPromotion")]
	public class SCLeaderPromotion : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 783062998; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLeaderPromotion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLeaderPromotion);
	}

	/// <summary>
	/// The class name CSLeadderDemotion and its p_typeName match each other, so any lookup by type
	/// name needs that exact spelling.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSLeadderDemotion")]
	public class CSLeadderDemotion : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 517872559; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLeadderDemotion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLeadderDemotion);
	}

	[System.Serializable, ProtoContract(Name=@"SCLeaderDemotion")]
	public class SCLeaderDemotion : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 1292615593; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLeaderDemotion"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLeaderDemotion);
	}

	[System.Serializable, ProtoContract(Name=@"CSSendLegionMail")]
	public class CSSendLegionMail : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 3101699795; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSSendLegionMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSSendLegionMail);
	}

	[System.Serializable, ProtoContract(Name=@"SCSendLegionMail")]
	public class SCSendLegionMail : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 1695145454; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCSendLegionMail"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCSendLegionMail);
	}

	/// <summary>
	/// The DSC messages here carry no fields and are marked ProtoType.DSC, so nothing about the
	/// member travels in the body.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"DSCAddLegionMem")]
	public class DSCAddLegionMem : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 432606687; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCAddLegionMem"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCAddLegionMem);
	}

	[System.Serializable, ProtoContract(Name=@"DSCRemoveLegionMem")]
	public class DSCRemoveLegionMem : Extensible, IProtoObject
	{
		/// <summary>
		/// Like DSCAddLegionMem, this carries only its identity.
		/// </summary>
		public uint p_msgId { get { return 2755868380; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCRemoveLegionMem"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCRemoveLegionMem);
	}

	[System.Serializable, ProtoContract(Name=@"DSCUpdateLegionMem")]
	public class DSCUpdateLegionMem : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 246487073; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCUpdateLegionMem"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCUpdateLegionMem);
	}

	[System.Serializable, ProtoContract(Name=@"DSCLegionApplyList")]
	public class DSCLegionApplyList : Extensible, IProtoObject
	{
		public uint p_msgId { get { return 3502130074; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCLegionApplyList"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCLegionApplyList);
	}
}

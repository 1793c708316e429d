// 组队邀请与队伍成员推送的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	[System.Serializable, ProtoContract(Name=@"CSInviteJoinTeam")]
	public class CSInviteJoinTeam : Extensible, IProtoObject
	{
		/// <summary>
		/// Both guids are ulongs, the same type as User.player_guid. Nothing in this class checks
		/// that they differ.
		/// </summary>
		[ProtoMember(1, Name=@"leaderGuid")] public ulong leaderGuid { get; set; }
		[ProtoMember(2, Name=@"beInvitedGuid")] public ulong beInvitedGuid { get; set; }
		/// <summary>
		/// p_msgId is a plain getter and is never serialized. It returns a fixed constant that is
		/// distinct from the other messages shown.
		/// </summary>
		public uint p_msgId { get { return 696165773; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSInviteJoinTeam"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSInviteJoinTeam);
	}

	[System.Serializable, ProtoContract(Name=@"CSInviteReply")]
	public class CSInviteReply : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"leaderGuid")] public ulong leaderGuid { get; set; }
		[ProtoMember(2, Name=@"beInvitedGuid")] public ulong beInvitedGuid { get; set; }
		/// <summary>
		/// teamId and version are plain ints with no validation in this class. Either one reads as
		/// 0 when absent.
		/// </summary>
		[ProtoMember(3, Name=@"teamId")] public int teamId { get; set; }
		/// <summary>
		/// code uses the nested Type enum, which hides System.Type inside CSInviteReply. That is
		/// why the p_ members below spell System.Type in full.
		/// </summary>
		[ProtoMember(4, Name=@"code")] public Type code { get; set; }
		[ProtoMember(5, Name=@"version")] public int version { get; set; }
		[ProtoContract(Name=@"Type")]
		public enum Type { No = 0, Yes = 1 }
		public uint p_msgId { get { return 4113717058; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSInviteReply"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSInviteReply);
	}

	[System.Serializable, ProtoContract(Name=@"DSCFriendInviteJoinTeam")]
	public class DSCFriendInviteJoinTeam : Extensible, IProtoObject
	{
		/// <summary>
		/// Unlike teamInfo below, leader has no initializer, so when the field is absent it keeps
		/// TeamPlayer's default value.
		/// </summary>
		[ProtoMember(1, Name=@"leader")] public TeamPlayer leader { get; set; }
		[ProtoMember(2, Name=@"teamId")] public int teamId { get; set; }
		public uint p_msgId { get { return 733708632; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCFriendInviteJoinTeam"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCFriendInviteJoinTeam);
	}

	[System.Serializable, ProtoContract(Name=@"DSCTeamMemInfo")]
	public class DSCTeamMemInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"teamId")] public int teamId { get; set; }
		/// <summary>
		/// teamInfo is get-only and never null. Decoding appends players in the order they arrive
		/// on the wire, and an empty team sends no field 2.
		/// </summary>
		[ProtoMember(2, Name=@"teamInfo")] public List<TeamPlayer> teamInfo { get; } = new List<TeamPlayer>();
		public uint p_msgId { get { return 382155183; } }
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCTeamMemInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCTeamMemInfo);
	}
}

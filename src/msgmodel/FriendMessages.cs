// 好友（关注、粉丝、点赞、搜索、推荐）的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// One player as listed in friend, push and search replies. It also serves as a TeamlistInfo
	/// through the Get methods at the end.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"Friend")]
	public class Friend : Extensible, TeamlistInfo
	{
		/// <summary>
		/// Tags 1 to 13 are the wire numbers, so a new field needs an unused tag.
		/// </summary>
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		[ProtoMember(3, Name=@"header")] public string header { get; set; }
		[ProtoMember(4, Name=@"sex")] public int sex { get; set; }
		[ProtoMember(5, Name=@"country")] public int country { get; set; }
		[ProtoMember(6, Name=@"ladderId")] public int ladderId { get; set; }
		[ProtoMember(7, Name=@"ladderStar")] public int ladderStar { get; set; }
		[ProtoMember(8, Name=@"maxPvpPoints")] public int maxPvpPoints { get; set; }
		[ProtoMember(9, Name=@"fansNum")] public int fansNum { get; set; }
		[ProtoMember(10, Name=@"followsNum")] public int followsNum { get; set; }
		[ProtoMember(11, Name=@"likesNum")] public int likesNum { get; set; }
		/// <summary>
		/// stats holds a nested FriendStat value, sent as its number from 0 to 2.
		/// </summary>
		[ProtoMember(12, Name=@"stats")] public FriendStat stats { get; set; }
		/// <summary>
		/// onlineState is a plain field here, so the OnlineStat default cannot be told apart from
		/// an unset value; DSCFriendOnline makes the same value optional instead.
		/// </summary>
		[ProtoMember(13, Name=@"onlineState")] public OnlineStat onlineState { get; set; }
		[ProtoContract(Name=@"FriendStat")]
		public enum FriendStat { Follow = 0, Fans = 1, FollowFans = 2 }
		/// <summary>
		/// These accessors only return fields, so code written against TeamlistInfo sees uid as the
		/// player guid.
		/// </summary>
		public string GetName() { return name; }
		public string GetHeader() { return header; }
		public int GetSex() { return sex; }
		public int GetLadderId() { return ladderId; }
		public ulong GetPlayerguid() { return uid; }
		public OnlineStat GetOnlinestat() { return onlineState; }
	}

	/// <summary>
	/// CSFollow and SCFollow form a pair: the request carries player_guid and follow_guid, and the
	/// reply carries only a ResponseCode.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSFollow")]
	public class CSFollow : Extensible, IProtoObject
	{
		/// <summary>
		/// Both guids are plain ulong fields, so an unset guid reads as 0.
		/// </summary>
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"follow_guid")] public ulong follow_guid { get; set; }
		public uint p_msgId { get { return 3158432561; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSFollow"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSFollow);
	}

	[System.Serializable, ProtoContract(Name=@"SCFollow")]
	public class SCFollow : Extensible, IProtoObject
	{
		/// <summary>
		/// code is IsRequired, so it is written even at its default value; an instance built
		/// locally reports ResponseCode.fail until code is set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 1457471202; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCFollow"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCFollow);
	}

	[System.Serializable, ProtoContract(Name=@"CSFollowCancel")]
	public class CSFollowCancel : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// The cancel request calls this guid friendUid where CSFollow says follow_guid; both use
		/// tag 2.
		/// </summary>
		[ProtoMember(2, Name=@"friendUid")] public ulong friendUid { get; set; }
		/// <summary>
		/// p_msgId is a constant for this class, the same for every instance.
		/// </summary>
		public uint p_msgId { get { return 2415645448; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSFollowCancel"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSFollowCancel);
	}

	[System.Serializable, ProtoContract(Name=@"SCFollowCancel")]
	public class SCFollowCancel : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 3099337501; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCFollowCancel"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCFollowCancel);
	}

	[System.Serializable, ProtoContract(Name=@"CSFriendsInfo")]
	public class CSFriendsInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		/// <summary>
		/// type and groupI are plain ints, so zero and unset read the same.
		/// </summary>
		[ProtoMember(2, Name=@"type")] public int type { get; set; }
		[ProtoMember(3, Name=@"groupI")] public int groupI { get; set; }
		public uint p_msgId { get { return 2735988409; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSFriendsInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSFriendsInfo);
	}

	[System.Serializable, ProtoContract(Name=@"SCFriendsInfo")]
	public class SCFriendsInfo : Extensible, IProtoObject
	{
		/// <summary>
		/// infos starts empty and is filled in place on read, so an empty reply yields an empty
		/// list, not null.
		/// </summary>
		[ProtoMember(1, Name=@"infos")] public List<Friend> infos { get; } = new List<Friend>();
		public uint p_msgId { get { return 378430127; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCFriendsInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCFriendsInfo);
	}

	/// <summary>
	/// CSLike and SCLike follow the same pattern as the follow pair: two guids go out and a
	/// ResponseCode comes back.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSLike")]
	public class CSLike : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"targetguid")] public ulong targetguid { get; set; }
		public uint p_msgId { get { return 4116205222; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLike"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLike);
	}

	[System.Serializable, ProtoContract(Name=@"SCLike")]
	public class SCLike : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 2836926149; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLike"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLike);
	}

	/// <summary>
	/// Sends only the player guid; SCPushUser carries the result as Friend entries.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSPushUser")]
	public class CSPushUser : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 3405768888; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSPushUser"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSPushUser);
	}

	[System.Serializable, ProtoContract(Name=@"SCPushUser")]
	public class SCPushUser : Extensible, IProtoObject
	{
		/// <summary>
		/// pushFriends reuses the Friend shape, so the same list code can show pushed users and
		/// friends.
		/// </summary>
		[ProtoMember(1, Name=@"pushFriends")] public List<Friend> pushFriends { get; } = new List<Friend>();
		public uint p_msgId { get { return 4285279363; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCPushUser"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCPushUser);
	}

	/// <summary>
	/// The name search sends a string and the guid search sends a guid, and their replies differ in
	/// shape (SCSearchUserName versus SCSearchUser).
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSSearchUserName")]
	public class CSSearchUserName : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		public uint p_msgId { get { return 2466016965; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSSearchUserName"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSSearchUserName);
	}

	[System.Serializable, ProtoContract(Name=@"SCSearchUserName")]
	public class SCSearchUserName : Extensible, IProtoObject
	{
		/// <summary>
		/// search is a single Friend reference and stays null when the reply omits it.
		/// </summary>
		[ProtoMember(1, Name=@"search")] public Friend search { get; set; }
		[ProtoMember(2, Name=@"des")] public string des { get; set; }
		/// <summary>
		/// like is a plain bool, so false and absent cannot be told apart.
		/// </summary>
		[ProtoMember(3, Name=@"like")] public bool like { get; set; }
		public uint p_msgId { get { return 1326816760; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCSearchUserName"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCSearchUserName);
	}

	[System.Serializable, ProtoContract(Name=@"CSSearchUser")]
	public class CSSearchUser : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"searchguid")] public ulong searchguid { get; set; }
		public uint p_msgId { get { return 944913655; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSSearchUser"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSSearchUser);
	}

	[System.Serializable, ProtoContract(Name=@"SCSearchUser")]
	public class SCSearchUser : Extensible, IProtoObject
	{
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		/// <summary>
		/// seatchuser carries a User rather than a Friend, unlike SCSearchUserName, and stays null
		/// when absent.
		/// </summary>
		[ProtoMember(2, Name=@"seatchuser")] public User seatchuser { get; set; }
		[ProtoMember(3, Name=@"like")] public bool like { get; set; }
		public uint p_msgId { get { return 1945660656; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCSearchUser"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCSearchUser);
	}

	[System.Serializable, ProtoContract(Name=@"DSCFriendOnline")]
	public class DSCFriendOnline : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		/// <summary>
		/// online uses a nullable backing field. It reads as the OnlineStat default when unset,
		/// onlineSpecified tells unset from that default, and ShouldSerializeonline keeps it off
		/// the wire until assigned.
		/// </summary>
		private OnlineStat? _online;
		[ProtoMember(2, Name=@"online")]
		public OnlineStat online { get { return _online ?? default(OnlineStat); } set { _online = value; } }
		public bool onlineSpecified { get { return _online != null; } }
		private bool ShouldSerializeonline() { return _online != null; }
		public uint p_msgId { get { return 587263661; } }
		/// <summary>
		/// Marked ProtoType.DSC rather than CS or SC, like DSCSendChat.
		/// </summary>
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCFriendOnline"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCFriendOnline);
	}
}

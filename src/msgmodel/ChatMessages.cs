// 聊天的协议消息（字段号由本项目定）
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// Channel values travel as their numbers. ChatManager gives chat_broadcast, chat_friend and
	/// chat_team their own queues and sends chat_all and any other value to the shared all-message
	/// queue.
	/// </summary>
	[ProtoContract(Name=@"ChatChannel")]
	public enum ChatChannel { chat_broadcast = 0, chat_all = 1, chat_friend = 2, chat_team = 3 }

	/// <summary>
	/// One chat line as stored in ChatManager's queues. channel_id decides which queue and which
	/// cap apply, and chat_team lines skip the main-screen callback.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"ChatContent")]
	public class ChatContent : Extensible
	{
		/// <summary>
		/// Each ProtoMember number is the wire tag, so changing or reusing one makes peers read the
		/// value into a different member.
		/// </summary>
		[ProtoMember(1, Name=@"chat_guid")] public ulong chat_guid { get; set; }
		[ProtoMember(2, Name=@"channel_id")] public ChatChannel channel_id { get; set; }
		[ProtoMember(3, Name=@"from_guid")] public ulong from_guid { get; set; }
		[ProtoMember(4, Name=@"name")] public string name { get; set; }
		[ProtoMember(5, Name=@"header")] public string header { get; set; }
		[ProtoMember(6, Name=@"sex")] public int sex { get; set; }
		[ProtoMember(7, Name=@"country")] public int country { get; set; }
		[ProtoMember(8, Name=@"ladder_id")] public int ladder_id { get; set; }
		[ProtoMember(9, Name=@"chat_content")] public string chat_content { get; set; }
		/// <summary>
		/// send_time is a long and is carried as given; nothing here converts it.
		/// </summary>
		[ProtoMember(10, Name=@"send_time")] public long send_time { get; set; }
		[ProtoMember(11, Name=@"textid")] public int textid { get; set; }
		/// <summary>
		/// This get-only list is created empty with the object, so it is never null, and
		/// protobuf-net adds to it in place when reading.
		/// </summary>
		[ProtoMember(12, Name=@"textcontent")] public List<string> textcontent { get; } = new List<string>();
		[ProtoMember(13, Name=@"teamId")] public int teamId { get; set; }
		[ProtoMember(14, Name=@"isTeamSystem")] public bool isTeamSystem { get; set; }
	}

	/// <summary>
	/// Extensible keeps fields this class does not declare, so they survive a read and a rewrite.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"CSChatPlayerInfo")]
	public class CSChatPlayerInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"from_guid")] public ulong from_guid { get; set; }
		/// <summary>
		/// Each message class returns its own constant p_msgId, p_protoType and p_typeName, the
		/// same for every instance.
		/// </summary>
		public uint p_msgId { get { return 456329280; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSChatPlayerInfo"; } }
		/// <summary>
		/// p_type returns the static p_cacheType, so no typeof runs per call.
		/// </summary>
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSChatPlayerInfo);
	}

	[System.Serializable, ProtoContract(Name=@"SCChatPlayerInfo")]
	public class SCChatPlayerInfo : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"from_guid")] public ulong from_guid { get; set; }
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		[ProtoMember(3, Name=@"header")] public string header { get; set; }
		[ProtoMember(4, Name=@"ladder_id")] public int ladder_id { get; set; }
		[ProtoMember(5, Name=@"fans")] public int fans { get; set; }
		[ProtoMember(6, Name=@"follows")] public int follows { get; set; }
		[ProtoMember(7, Name=@"country")] public int country { get; set; }
		public uint p_msgId { get { return 3336239997; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCChatPlayerInfo"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCChatPlayerInfo);
	}

	[System.Serializable, ProtoContract(Name=@"CSLoadChatBroadcast")]
	public class CSLoadChatBroadcast : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		public uint p_msgId { get { return 1037770398; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSLoadChatBroadcast"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSLoadChatBroadcast);
	}

	[System.Serializable, ProtoContract(Name=@"SCLoadChatBroadcast")]
	public class SCLoadChatBroadcast : Extensible, IProtoObject
	{
		/// <summary>
		/// The list has the shape ChatManager.AddClientChat(List) takes. A reply with no chats
		/// leaves it empty rather than null.
		/// </summary>
		[ProtoMember(1, Name=@"chats")] public List<ChatContent> chats { get; } = new List<ChatContent>();
		public uint p_msgId { get { return 2962232737; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCLoadChatBroadcast"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCLoadChatBroadcast);
	}

	[System.Serializable, ProtoContract(Name=@"CSSendChat")]
	public class CSSendChat : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"channel_id")] public ChatChannel channel_id { get; set; }
		[ProtoMember(3, Name=@"chat_content")] public string chat_content { get; set; }
		[ProtoMember(4, Name=@"teamid")] public int teamid { get; set; }
		/// <summary>
		/// Recipient guids form a repeated field that stays empty when none are added.
		/// </summary>
		[ProtoMember(5, Name=@"to_guid")] public List<ulong> to_guid { get; } = new List<ulong>();
		public uint p_msgId { get { return 2570139120; } }
		public ProtoType p_protoType { get { return ProtoType.CS; } }
		public string p_typeName { get { return "CSSendChat"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(CSSendChat);
	}

	[System.Serializable, ProtoContract(Name=@"DSCSendChat")]
	public class DSCSendChat : Extensible, IProtoObject
	{
		[ProtoMember(1, Name=@"chat_content")] public ChatContent chat_content { get; set; }
		/// <summary>
		/// teamid is backed by a nullable. When unset it reads as 0, teamidSpecified tells that
		/// apart from an explicit 0, and ShouldSerializeteamid keeps protobuf-net from writing the
		/// field until it is assigned.
		/// </summary>
		private int? _teamid;
		[ProtoMember(2, Name=@"teamid")]
		public int teamid { get { return _teamid ?? default(int); } set { _teamid = value; } }
		public bool teamidSpecified { get { return _teamid != null; } }
		private bool ShouldSerializeteamid() { return _teamid != null; }
		public uint p_msgId { get { return 3133718757; } }
		/// <summary>
		/// Marked ProtoType.DSC rather than CS or SC, like DSCFriendOnline.
		/// </summary>
		public ProtoType p_protoType { get { return ProtoType.DSC; } }
		public string p_typeName { get { return "DSCSendChat"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(DSCSendChat);
	}

	[System.Serializable, ProtoContract(Name=@"SCChatError")]
	public class SCChatError : Extensible, IProtoObject
	{
		/// <summary>
		/// IsRequired makes protobuf-net write code even at its default value; a new instance
		/// reports ResponseCode.fail until code is set.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"code")] public ResponseCode code { get; set; } = ResponseCode.fail;
		public uint p_msgId { get { return 378530027; } }
		public ProtoType p_protoType { get { return ProtoType.SC; } }
		public string p_typeName { get { return "SCChatError"; } }
		public System.Type p_type { get { return p_cacheType; } }
		public static System.Type p_cacheType = typeof(SCChatError);
	}
}

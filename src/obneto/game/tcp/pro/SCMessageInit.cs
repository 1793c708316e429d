/*
 * Assigns each msgmodel protobuf message a numeric id, which is the value Crc32.GetCRC32 returns
 * for the message's name, and then looks those ids up and registers them. A static constructor
 * fills one public uint field per name and two dictionaries, one from name to id and one from id
 * to name, before any other member is used. GetMsgProtoById takes an id and a stream and returns a
 * deserialized msgmodel object. regMsgProcess ties every id to one shared handler on a GTCPNetwork
 * and gives SCMessageFactory a default wrapper for each type. GetCrc32ByPBName turns a name back
 * into its id. The names appear in the same order in the fields, the constructor, the decoder
 * chain and the registration blocks, and all four lists must be changed together.
 */
namespace obneto.game.tcp.pro
{
using System.Collections.Generic;
using obneto.game.tcp;
using ProtoBuf;
using msgmodel;
using System.IO;

	/// <summary>
	/// Holds only static members, so no instance is ever needed. All shared state sits in static
	/// fields that the type's static constructor sets once.
	/// </summary>
	public class SCMessageInit
	{ 
		/// <summary>
		/// Map from name to id, read by GetCrc32ByPBName and exposed through protobufnamecrc32. Its
		/// field initializer creates it, and C# runs field initializers before the static
		/// constructor body, which is why the constructor can write into it straight away. Keys are
		/// matched exactly and case-sensitively, because the default string comparer is ordinal.
		/// </summary>
		private static Dictionary<string, uint> _protobufnamecrc32 = new Dictionary<string, uint>();
		/// <summary>
		/// Map from id back to name, exposed through msgNameMap. If two names ever produced the
		/// same id, the indexer writes in the constructor would keep the later name here and raise
		/// no error. GetMsgProtoById would still choose the earlier field, because its checks run
		/// in the same order.
		/// </summary>
		private static Dictionary<uint, string> _msgName = new Dictionary<uint, string>();
		 /// <summary>
		 /// There is one id field per message name, and the static constructor sets each from
		 /// Crc32.GetCRC32 of that name. The fields are not readonly, so any code can overwrite
		 /// one. GetMsgProtoById and regMsgProcess read these fields directly and would follow a
		 /// new value, while the two dictionaries would keep the old one.
		 /// </summary>
		 public static uint CSBattlePlayOver_Type;
		 public static uint CSBattleResult_Type;
		 public static uint CSCancelMatch_Type;
		 public static uint CSCommand_Type;
		 public static uint CSFrameHash_Type;
		 public static uint CSGetLoseFrame_Type;
		 public static uint CSGetReconnectLoseFrames_Type;
		 public static uint CSLoadMapDataOver_Type;
		 public static uint CSReqFight_Type;
		 public static uint DSCFrames_Type;
		 public static uint DSCLeaveBattle_Type;
		 public static uint DSCMatchComplete_Type;
		 public static uint DSCStartBattle_Type;
		 public static uint SCBattleResult_Type;
		 public static uint SCCancelMatch_Type;
		 public static uint SCReqFight_Type;
		 public static uint CSChatPlayerInfo_Type;
		 public static uint CSLoadChatBroadcast_Type;
		 public static uint CSSendChat_Type;
		 public static uint SCChatError_Type;
		 public static uint SCChatPlayerInfo_Type;
		 public static uint SCLoadChatBroadcast_Type;
		 public static uint SCSendChat_Type;
		 public static uint CSEnterGame_Type;
		 public static uint CSReconnect_Type;
		 public static uint CSUpdateGuidevar_Type;
		 public static uint DSCClientCookie_Type;
		 public static uint DSCReturnLogin_Type;
		 public static uint SCEnterGame_Type;
		 public static uint SCReconnect_Type;
		 public static uint CSFollow_Type;
		 public static uint CSFollowCancel_Type;
		 public static uint CSFriendsInfo_Type;
		 public static uint CSLike_Type;
		 public static uint CSPushUser_Type;
		 public static uint CSSearchUserName_Type;
		 public static uint DSCFriendOnline_Type;
		 public static uint SCFollow_Type;
		 public static uint SCFollowCancel_Type;
		 public static uint SCFriendsInfo_Type;
		 public static uint SCLike_Type;
		 public static uint SCPushUser_Type;
		 public static uint SCSearchUserName_Type;
		 public static uint DSCGClientParameter_Type;
		 public static uint DSCSeasonData_Type;
		 public static uint DSCSeasonReward_Type;
		 public static uint CSChangeKing_Type;
		 public static uint SCChangeKing_Type;
		 public static uint CSLoadPlayerData_Type;
		 public static uint SCLoadPlayerData_Type;
		 public static uint CSLogin_Type;
		 public static uint CSLoginVerify_Type;
		 public static uint SCLogin_Type;
		 public static uint SCLoginVerify_Type;
		 public static uint CSLoadMail_Type;
		 public static uint CSMailDelet_Type;
		 public static uint CSMailReceiveReward_Type;
		 public static uint CSReadMail_Type;
		 public static uint SCLoadMail_Type;
		 public static uint SCMailDelet_Type;
		 public static uint SCMailReceiveReward_Type;
		 public static uint SCReadMail_Type;
		 public static uint CSUpdateRecvBulletinTime_Type;
		 public static uint DSCPushNotice_Type;
		 public static uint CSChangePhiz_Type;
		 public static uint SCChangePhiz_Type;
		 public static uint CSPing_Type;
		 public static uint SCPing_Type;
		 public static uint CSChangeName_Type;
		 public static uint CSEditInfo_Type;
		 public static uint CSSearchUser_Type;
		 public static uint DSCPushServerTime_Type;
		 public static uint SCChangeName_Type;
		 public static uint SCEditInfo_Type;
		 public static uint SCSearchUser_Type;
		 public static uint CSReqRank_Type;
		 public static uint SCReqRank_Type;
		 public static uint DSCPushReward_Type;
		 public static uint CSBuy_Type;
		 public static uint DSCPlayerCharge_Type;
		 public static uint SCBuy_Type;
		 public static uint CSReceiveTaskReward_Type;
		 public static uint SCReceiveTaskReward_Type;
		 public static uint CSInviteJoinTeam_Type;
		 public static uint CSInviteReply_Type;
		 public static uint CSLeaderKickMember_Type;
		 public static uint CSMemLeaveTeam_Type;
		 public static uint CSTeamMemInfo_Type;
		 public static uint DSCDismissTeam_Type;
		 public static uint DSCFriendInviteJoinTeam_Type;
		 public static uint DSCTeamMemInfo_Type;
		 public static uint SCInviteJoinTeam_Type;
		 public static uint SCLeaderKickMember_Type;
		 public static uint SCMemLeaveTeam_Type;
		 public static uint CSReqShutDownSocket_Type;
		 public static uint CSChangeSkin_Type;
		 public static uint SCChangeSkin_Type;
		 public static uint CSUpdateLanguage_Type;
		 public static uint DSCPItem_Type;
		 public static uint DSCPItemArray_Type;
		 public static uint DSCUserBase_Type;
		 /// <summary>
		 /// This is the last id field. A new message type needs a field here and matching lines in
		 /// the constructor, in the decoder chain and in regMsgProcess. Otherwise it is known to
		 /// some lookups and missing from others.
		 /// </summary>
		 public static uint SCUpdateLanguage_Type; 

		 /// <summary>
		 /// Runs once, on the first use of any static member of this class, so every public id
		 /// field already holds its value when outside code reads it. Each name goes through three
		 /// steps in a fixed order: compute the id, record name to id, then record id to name. The
		 /// dictionary indexer is used rather than Add, so a repeated name or id replaces the
		 /// earlier entry instead of throwing.
		 /// </summary>
		 static SCMessageInit()
		{ 
		 // This literal must match the msgmodel type name used for this field in GetMsgProtoById
		 // and regMsgProcess. The id is computed from this exact string, and GetCrc32ByPBName and
		 // msgNameMap both work by name, so a mismatch splits the lookups.
		 CSBattlePlayOver_Type = Crc32.GetCRC32("CSBattlePlayOver");
		 _protobufnamecrc32["CSBattlePlayOver"] = CSBattlePlayOver_Type;
		 // Filling both directions lets a caller get from a name to its id through
		 // protobufnamecrc32 or GetCrc32ByPBName, and from an id back to its name through
		 // msgNameMap. Both maps are built from the same local results, so they always agree with
		 // the id fields at start-up.
		 _msgName[CSBattlePlayOver_Type] = "CSBattlePlayOver";
		 CSBattleResult_Type = Crc32.GetCRC32("CSBattleResult");
		 _protobufnamecrc32["CSBattleResult"] = CSBattleResult_Type;
		 _msgName[CSBattleResult_Type] = "CSBattleResult";
		 CSCancelMatch_Type = Crc32.GetCRC32("CSCancelMatch");
		 _protobufnamecrc32["CSCancelMatch"] = CSCancelMatch_Type;
		 _msgName[CSCancelMatch_Type] = "CSCancelMatch";
		 CSCommand_Type = Crc32.GetCRC32("CSCommand");
		 _protobufnamecrc32["CSCommand"] = CSCommand_Type;
		 _msgName[CSCommand_Type] = "CSCommand";
		 CSFrameHash_Type = Crc32.GetCRC32("CSFrameHash");
		 _protobufnamecrc32["CSFrameHash"] = CSFrameHash_Type;
		 _msgName[CSFrameHash_Type] = "CSFrameHash";
		 CSGetLoseFrame_Type = Crc32.GetCRC32("CSGetLoseFrame");
		 _protobufnamecrc32["CSGetLoseFrame"] = CSGetLoseFrame_Type;
		 _msgName[CSGetLoseFrame_Type] = "CSGetLoseFrame";
		 CSGetReconnectLoseFrames_Type = Crc32.GetCRC32("CSGetReconnectLoseFrames");
		 _protobufnamecrc32["CSGetReconnectLoseFrames"] = CSGetReconnectLoseFrames_Type;
		 _msgName[CSGetReconnectLoseFrames_Type] = "CSGetReconnectLoseFrames";
		 CSLoadMapDataOver_Type = Crc32.GetCRC32("CSLoadMapDataOver");
		 _protobufnamecrc32["CSLoadMapDataOver"] = CSLoadMapDataOver_Type;
		 _msgName[CSLoadMapDataOver_Type] = "CSLoadMapDataOver";
		 // CSReqFight and SCReqFight differ only in their prefix. The whole string is hashed, so
		 // each name gets its own call, its own field and its own entries in both maps, even
		 // though the names look almost the same.
		 CSReqFight_Type = Crc32.GetCRC32("CSReqFight");
		 _protobufnamecrc32["CSReqFight"] = CSReqFight_Type;
		 _msgName[CSReqFight_Type] = "CSReqFight";
		 // DSC-prefixed names get their ids in exactly the same way as the CS and SC names. They
		 // are treated differently only later, in regMsgProcess, where each one is wrapped in its
		 // own message class instead of GTCPMessage.
		 DSCFrames_Type = Crc32.GetCRC32("DSCFrames");
		 _protobufnamecrc32["DSCFrames"] = DSCFrames_Type;
		 _msgName[DSCFrames_Type] = "DSCFrames";
		 DSCLeaveBattle_Type = Crc32.GetCRC32("DSCLeaveBattle");
		 _protobufnamecrc32["DSCLeaveBattle"] = DSCLeaveBattle_Type;
		 _msgName[DSCLeaveBattle_Type] = "DSCLeaveBattle";
		 DSCMatchComplete_Type = Crc32.GetCRC32("DSCMatchComplete");
		 _protobufnamecrc32["DSCMatchComplete"] = DSCMatchComplete_Type;
		 _msgName[DSCMatchComplete_Type] = "DSCMatchComplete";
		 DSCStartBattle_Type = Crc32.GetCRC32("DSCStartBattle");
		 _protobufnamecrc32["DSCStartBattle"] = DSCStartBattle_Type;
		 _msgName[DSCStartBattle_Type] = "DSCStartBattle";
		 SCBattleResult_Type = Crc32.GetCRC32("SCBattleResult");
		 _protobufnamecrc32["SCBattleResult"] = SCBattleResult_Type;
		 _msgName[SCBattleResult_Type] = "SCBattleResult";
		 SCCancelMatch_Type = Crc32.GetCRC32("SCCancelMatch");
		 _protobufnamecrc32["SCCancelMatch"] = SCCancelMatch_Type;
		 _msgName[SCCancelMatch_Type] = "SCCancelMatch";
		 SCReqFight_Type = Crc32.GetCRC32("SCReqFight");
		 _protobufnamecrc32["SCReqFight"] = SCReqFight_Type;
		 _msgName[SCReqFight_Type] = "SCReqFight";
		 CSChatPlayerInfo_Type = Crc32.GetCRC32("CSChatPlayerInfo");
		 _protobufnamecrc32["CSChatPlayerInfo"] = CSChatPlayerInfo_Type;
		 _msgName[CSChatPlayerInfo_Type] = "CSChatPlayerInfo";
		 CSLoadChatBroadcast_Type = Crc32.GetCRC32("CSLoadChatBroadcast");
		 _protobufnamecrc32["CSLoadChatBroadcast"] = CSLoadChatBroadcast_Type;
		 _msgName[CSLoadChatBroadcast_Type] = "CSLoadChatBroadcast";
		 CSSendChat_Type = Crc32.GetCRC32("CSSendChat");
		 _protobufnamecrc32["CSSendChat"] = CSSendChat_Type;
		 _msgName[CSSendChat_Type] = "CSSendChat";
		 SCChatError_Type = Crc32.GetCRC32("SCChatError");
		 _protobufnamecrc32["SCChatError"] = SCChatError_Type;
		 _msgName[SCChatError_Type] = "SCChatError";
		 SCChatPlayerInfo_Type = Crc32.GetCRC32("SCChatPlayerInfo");
		 _protobufnamecrc32["SCChatPlayerInfo"] = SCChatPlayerInfo_Type;
		 _msgName[SCChatPlayerInfo_Type] = "SCChatPlayerInfo";
		 SCLoadChatBroadcast_Type = Crc32.GetCRC32("SCLoadChatBroadcast");
		 _protobufnamecrc32["SCLoadChatBroadcast"] = SCLoadChatBroadcast_Type;
		 _msgName[SCLoadChatBroadcast_Type] = "SCLoadChatBroadcast";
		 SCSendChat_Type = Crc32.GetCRC32("SCSendChat");
		 _protobufnamecrc32["SCSendChat"] = SCSendChat_Type;
		 _msgName[SCSendChat_Type] = "SCSendChat";
		 CSEnterGame_Type = Crc32.GetCRC32("CSEnterGame");
		 _protobufnamecrc32["CSEnterGame"] = CSEnterGame_Type;
		 _msgName[CSEnterGame_Type] = "CSEnterGame";
		 CSReconnect_Type = Crc32.GetCRC32("CSReconnect");
		 _protobufnamecrc32["CSReconnect"] = CSReconnect_Type;
		 _msgName[CSReconnect_Type] = "CSReconnect";
		 CSUpdateGuidevar_Type = Crc32.GetCRC32("CSUpdateGuidevar");
		 _protobufnamecrc32["CSUpdateGuidevar"] = CSUpdateGuidevar_Type;
		 _msgName[CSUpdateGuidevar_Type] = "CSUpdateGuidevar";
		 // These assignments are plain static writes inside the type initializer. The runtime runs
		 // the initializer once, and other threads that touch the class meanwhile wait until it
		 // finishes, so none of them see half-filled maps or id fields that are still zero.
		 DSCClientCookie_Type = Crc32.GetCRC32("DSCClientCookie");
		 _protobufnamecrc32["DSCClientCookie"] = DSCClientCookie_Type;
		 _msgName[DSCClientCookie_Type] = "DSCClientCookie";
		 DSCReturnLogin_Type = Crc32.GetCRC32("DSCReturnLogin");
		 _protobufnamecrc32["DSCReturnLogin"] = DSCReturnLogin_Type;
		 _msgName[DSCReturnLogin_Type] = "DSCReturnLogin";
		 SCEnterGame_Type = Crc32.GetCRC32("SCEnterGame");
		 _protobufnamecrc32["SCEnterGame"] = SCEnterGame_Type;
		 _msgName[SCEnterGame_Type] = "SCEnterGame";
		 SCReconnect_Type = Crc32.GetCRC32("SCReconnect");
		 _protobufnamecrc32["SCReconnect"] = SCReconnect_Type;
		 _msgName[SCReconnect_Type] = "SCReconnect";
		 CSFollow_Type = Crc32.GetCRC32("CSFollow");
		 _protobufnamecrc32["CSFollow"] = CSFollow_Type;
		 _msgName[CSFollow_Type] = "CSFollow";
		 CSFollowCancel_Type = Crc32.GetCRC32("CSFollowCancel");
		 _protobufnamecrc32["CSFollowCancel"] = CSFollowCancel_Type;
		 _msgName[CSFollowCancel_Type] = "CSFollowCancel";
		 CSFriendsInfo_Type = Crc32.GetCRC32("CSFriendsInfo");
		 _protobufnamecrc32["CSFriendsInfo"] = CSFriendsInfo_Type;
		 _msgName[CSFriendsInfo_Type] = "CSFriendsInfo";
		 CSLike_Type = Crc32.GetCRC32("CSLike");
		 _protobufnamecrc32["CSLike"] = CSLike_Type;
		 _msgName[CSLike_Type] = "CSLike";
		 CSPushUser_Type = Crc32.GetCRC32("CSPushUser");
		 _protobufnamecrc32["CSPushUser"] = CSPushUser_Type;
		 _msgName[CSPushUser_Type] = "CSPushUser";
		 CSSearchUserName_Type = Crc32.GetCRC32("CSSearchUserName");
		 _protobufnamecrc32["CSSearchUserName"] = CSSearchUserName_Type;
		 _msgName[CSSearchUserName_Type] = "CSSearchUserName";
		 DSCFriendOnline_Type = Crc32.GetCRC32("DSCFriendOnline");
		 _protobufnamecrc32["DSCFriendOnline"] = DSCFriendOnline_Type;
		 _msgName[DSCFriendOnline_Type] = "DSCFriendOnline";
		 SCFollow_Type = Crc32.GetCRC32("SCFollow");
		 _protobufnamecrc32["SCFollow"] = SCFollow_Type;
		 _msgName[SCFollow_Type] = "SCFollow";
		 SCFollowCancel_Type = Crc32.GetCRC32("SCFollowCancel");
		 _protobufnamecrc32["SCFollowCancel"] = SCFollowCancel_Type;
		 _msgName[SCFollowCancel_Type] = "SCFollowCancel";
		 SCFriendsInfo_Type = Crc32.GetCRC32("SCFriendsInfo");
		 _protobufnamecrc32["SCFriendsInfo"] = SCFriendsInfo_Type;
		 _msgName[SCFriendsInfo_Type] = "SCFriendsInfo";
		 SCLike_Type = Crc32.GetCRC32("SCLike");
		 _protobufnamecrc32["SCLike"] = SCLike_Type;
		 _msgName[SCLike_Type] = "SCLike";
		 SCPushUser_Type = Crc32.GetCRC32("SCPushUser");
		 _protobufnamecrc32["SCPushUser"] = SCPushUser_Type;
		 _msgName[SCPushUser_Type] = "SCPushUser";
		 SCSearchUserName_Type = Crc32.GetCRC32("SCSearchUserName");
		 _protobufnamecrc32["SCSearchUserName"] = SCSearchUserName_Type;
		 _msgName[SCSearchUserName_Type] = "SCSearchUserName";
		 DSCGClientParameter_Type = Crc32.GetCRC32("DSCGClientParameter");
		 _protobufnamecrc32["DSCGClientParameter"] = DSCGClientParameter_Type;
		 _msgName[DSCGClientParameter_Type] = "DSCGClientParameter";
		 DSCSeasonData_Type = Crc32.GetCRC32("DSCSeasonData");
		 _protobufnamecrc32["DSCSeasonData"] = DSCSeasonData_Type;
		 _msgName[DSCSeasonData_Type] = "DSCSeasonData";
		 DSCSeasonReward_Type = Crc32.GetCRC32("DSCSeasonReward");
		 _protobufnamecrc32["DSCSeasonReward"] = DSCSeasonReward_Type;
		 _msgName[DSCSeasonReward_Type] = "DSCSeasonReward";
		 CSChangeKing_Type = Crc32.GetCRC32("CSChangeKing");
		 _protobufnamecrc32["CSChangeKing"] = CSChangeKing_Type;
		 _msgName[CSChangeKing_Type] = "CSChangeKing";
		 SCChangeKing_Type = Crc32.GetCRC32("SCChangeKing");
		 _protobufnamecrc32["SCChangeKing"] = SCChangeKing_Type;
		 _msgName[SCChangeKing_Type] = "SCChangeKing";
		 CSLoadPlayerData_Type = Crc32.GetCRC32("CSLoadPlayerData");
		 _protobufnamecrc32["CSLoadPlayerData"] = CSLoadPlayerData_Type;
		 _msgName[CSLoadPlayerData_Type] = "CSLoadPlayerData";
		 SCLoadPlayerData_Type = Crc32.GetCRC32("SCLoadPlayerData");
		 _protobufnamecrc32["SCLoadPlayerData"] = SCLoadPlayerData_Type;
		 _msgName[SCLoadPlayerData_Type] = "SCLoadPlayerData";
		 // Worked trace for one name: after this triple, CSLogin_Type holds the value v that
		 // Crc32.GetCRC32 returned for "CSLogin". protobufnamecrc32["CSLogin"] is v, msgNameMap[v]
		 // is "CSLogin", and GetCrc32ByPBName("CSLogin") returns v.
		 CSLogin_Type = Crc32.GetCRC32("CSLogin");
		 _protobufnamecrc32["CSLogin"] = CSLogin_Type;
		 _msgName[CSLogin_Type] = "CSLogin";
		 CSLoginVerify_Type = Crc32.GetCRC32("CSLoginVerify");
		 _protobufnamecrc32["CSLoginVerify"] = CSLoginVerify_Type;
		 _msgName[CSLoginVerify_Type] = "CSLoginVerify";
		 SCLogin_Type = Crc32.GetCRC32("SCLogin");
		 _protobufnamecrc32["SCLogin"] = SCLogin_Type;
		 _msgName[SCLogin_Type] = "SCLogin";
		 SCLoginVerify_Type = Crc32.GetCRC32("SCLoginVerify");
		 _protobufnamecrc32["SCLoginVerify"] = SCLoginVerify_Type;
		 _msgName[SCLoginVerify_Type] = "SCLoginVerify";
		 CSLoadMail_Type = Crc32.GetCRC32("CSLoadMail");
		 _protobufnamecrc32["CSLoadMail"] = CSLoadMail_Type;
		 _msgName[CSLoadMail_Type] = "CSLoadMail";
		 // The spelling "CSMailDelet" has to match the msgmodel type of the same name exactly,
		 // because the id comes from this string and GetMsgProtoById deserializes CSMailDelet for
		 // it. Changing the spelling in only one of the four lists would break the link between
		 // name, id and type.
		 CSMailDelet_Type = Crc32.GetCRC32("CSMailDelet");
		 _protobufnamecrc32["CSMailDelet"] = CSMailDelet_Type;
		 _msgName[CSMailDelet_Type] = "CSMailDelet";
		 CSMailReceiveReward_Type = Crc32.GetCRC32("CSMailReceiveReward");
		 _protobufnamecrc32["CSMailReceiveReward"] = CSMailReceiveReward_Type;
		 _msgName[CSMailReceiveReward_Type] = "CSMailReceiveReward";
		 CSReadMail_Type = Crc32.GetCRC32("CSReadMail");
		 _protobufnamecrc32["CSReadMail"] = CSReadMail_Type;
		 _msgName[CSReadMail_Type] = "CSReadMail";
		 SCLoadMail_Type = Crc32.GetCRC32("SCLoadMail");
		 _protobufnamecrc32["SCLoadMail"] = SCLoadMail_Type;
		 _msgName[SCLoadMail_Type] = "SCLoadMail";
		 SCMailDelet_Type = Crc32.GetCRC32("SCMailDelet");
		 _protobufnamecrc32["SCMailDelet"] = SCMailDelet_Type;
		 _msgName[SCMailDelet_Type] = "SCMailDelet";
		 SCMailReceiveReward_Type = Crc32.GetCRC32("SCMailReceiveReward");
		 _protobufnamecrc32["SCMailReceiveReward"] = SCMailReceiveReward_Type;
		 _msgName[SCMailReceiveReward_Type] = "SCMailReceiveReward";
		 SCReadMail_Type = Crc32.GetCRC32("SCReadMail");
		 _protobufnamecrc32["SCReadMail"] = SCReadMail_Type;
		 _msgName[SCReadMail_Type] = "SCReadMail";
		 CSUpdateRecvBulletinTime_Type = Crc32.GetCRC32("CSUpdateRecvBulletinTime");
		 _protobufnamecrc32["CSUpdateRecvBulletinTime"] = CSUpdateRecvBulletinTime_Type;
		 _msgName[CSUpdateRecvBulletinTime_Type] = "CSUpdateRecvBulletinTime";
		 DSCPushNotice_Type = Crc32.GetCRC32("DSCPushNotice");
		 _protobufnamecrc32["DSCPushNotice"] = DSCPushNotice_Type;
		 _msgName[DSCPushNotice_Type] = "DSCPushNotice";
		 CSChangePhiz_Type = Crc32.GetCRC32("CSChangePhiz");
		 _protobufnamecrc32["CSChangePhiz"] = CSChangePhiz_Type;
		 _msgName[CSChangePhiz_Type] = "CSChangePhiz";
		 SCChangePhiz_Type = Crc32.GetCRC32("SCChangePhiz");
		 _protobufnamecrc32["SCChangePhiz"] = SCChangePhiz_Type;
		 _msgName[SCChangePhiz_Type] = "SCChangePhiz";
		 CSPing_Type = Crc32.GetCRC32("CSPing");
		 _protobufnamecrc32["CSPing"] = CSPing_Type;
		 _msgName[CSPing_Type] = "CSPing";
		 SCPing_Type = Crc32.GetCRC32("SCPing");
		 _protobufnamecrc32["SCPing"] = SCPing_Type;
		 _msgName[SCPing_Type] = "SCPing";
		 CSChangeName_Type = Crc32.GetCRC32("CSChangeName");
		 _protobufnamecrc32["CSChangeName"] = CSChangeName_Type;
		 _msgName[CSChangeName_Type] = "CSChangeName";
		 CSEditInfo_Type = Crc32.GetCRC32("CSEditInfo");
		 _protobufnamecrc32["CSEditInfo"] = CSEditInfo_Type;
		 _msgName[CSEditInfo_Type] = "CSEditInfo";
		 CSSearchUser_Type = Crc32.GetCRC32("CSSearchUser");
		 _protobufnamecrc32["CSSearchUser"] = CSSearchUser_Type;
		 _msgName[CSSearchUser_Type] = "CSSearchUser";
		 DSCPushServerTime_Type = Crc32.GetCRC32("DSCPushServerTime");
		 _protobufnamecrc32["DSCPushServerTime"] = DSCPushServerTime_Type;
		 _msgName[DSCPushServerTime_Type] = "DSCPushServerTime";
		 SCChangeName_Type = Crc32.GetCRC32("SCChangeName");
		 _protobufnamecrc32["SCChangeName"] = SCChangeName_Type;
		 _msgName[SCChangeName_Type] = "SCChangeName";
		 SCEditInfo_Type = Crc32.GetCRC32("SCEditInfo");
		 _protobufnamecrc32["SCEditInfo"] = SCEditInfo_Type;
		 _msgName[SCEditInfo_Type] = "SCEditInfo";
		 SCSearchUser_Type = Crc32.GetCRC32("SCSearchUser");
		 _protobufnamecrc32["SCSearchUser"] = SCSearchUser_Type;
		 _msgName[SCSearchUser_Type] = "SCSearchUser";
		 CSReqRank_Type = Crc32.GetCRC32("CSReqRank");
		 _protobufnamecrc32["CSReqRank"] = CSReqRank_Type;
		 _msgName[CSReqRank_Type] = "CSReqRank";
		 SCReqRank_Type = Crc32.GetCRC32("SCReqRank");
		 _protobufnamecrc32["SCReqRank"] = SCReqRank_Type;
		 _msgName[SCReqRank_Type] = "SCReqRank";
		 DSCPushReward_Type = Crc32.GetCRC32("DSCPushReward");
		 _protobufnamecrc32["DSCPushReward"] = DSCPushReward_Type;
		 _msgName[DSCPushReward_Type] = "DSCPushReward";
		 CSBuy_Type = Crc32.GetCRC32("CSBuy");
		 _protobufnamecrc32["CSBuy"] = CSBuy_Type;
		 _msgName[CSBuy_Type] = "CSBuy";
		 DSCPlayerCharge_Type = Crc32.GetCRC32("DSCPlayerCharge");
		 _protobufnamecrc32["DSCPlayerCharge"] = DSCPlayerCharge_Type;
		 _msgName[DSCPlayerCharge_Type] = "DSCPlayerCharge";
		 SCBuy_Type = Crc32.GetCRC32("SCBuy");
		 _protobufnamecrc32["SCBuy"] = SCBuy_Type;
		 _msgName[SCBuy_Type] = "SCBuy";
		 CSReceiveTaskReward_Type = Crc32.GetCRC32("CSReceiveTaskReward");
		 _protobufnamecrc32["CSReceiveTaskReward"] = CSReceiveTaskReward_Type;
		 _msgName[CSReceiveTaskReward_Type] = "CSReceiveTaskReward";
		 SCReceiveTaskReward_Type = Crc32.GetCRC32("SCReceiveTaskReward");
		 _protobufnamecrc32["SCReceiveTaskReward"] = SCReceiveTaskReward_Type;
		 _msgName[SCReceiveTaskReward_Type] = "SCReceiveTaskReward";
		 CSInviteJoinTeam_Type = Crc32.GetCRC32("CSInviteJoinTeam");
		 _protobufnamecrc32["CSInviteJoinTeam"] = CSInviteJoinTeam_Type;
		 _msgName[CSInviteJoinTeam_Type] = "CSInviteJoinTeam";
		 CSInviteReply_Type = Crc32.GetCRC32("CSInviteReply");
		 _protobufnamecrc32["CSInviteReply"] = CSInviteReply_Type;
		 _msgName[CSInviteReply_Type] = "CSInviteReply";
		 CSLeaderKickMember_Type = Crc32.GetCRC32("CSLeaderKickMember");
		 _protobufnamecrc32["CSLeaderKickMember"] = CSLeaderKickMember_Type;
		 _msgName[CSLeaderKickMember_Type] = "CSLeaderKickMember";
		 CSMemLeaveTeam_Type = Crc32.GetCRC32("CSMemLeaveTeam");
		 _protobufnamecrc32["CSMemLeaveTeam"] = CSMemLeaveTeam_Type;
		 _msgName[CSMemLeaveTeam_Type] = "CSMemLeaveTeam";
		 CSTeamMemInfo_Type = Crc32.GetCRC32("CSTeamMemInfo");
		 _protobufnamecrc32["CSTeamMemInfo"] = CSTeamMemInfo_Type;
		 _msgName[CSTeamMemInfo_Type] = "CSTeamMemInfo";
		 DSCDismissTeam_Type = Crc32.GetCRC32("DSCDismissTeam");
		 _protobufnamecrc32["DSCDismissTeam"] = DSCDismissTeam_Type;
		 _msgName[DSCDismissTeam_Type] = "DSCDismissTeam";
		 DSCFriendInviteJoinTeam_Type = Crc32.GetCRC32("DSCFriendInviteJoinTeam");
		 _protobufnamecrc32["DSCFriendInviteJoinTeam"] = DSCFriendInviteJoinTeam_Type;
		 _msgName[DSCFriendInviteJoinTeam_Type] = "DSCFriendInviteJoinTeam";
		 DSCTeamMemInfo_Type = Crc32.GetCRC32("DSCTeamMemInfo");
		 _protobufnamecrc32["DSCTeamMemInfo"] = DSCTeamMemInfo_Type;
		 _msgName[DSCTeamMemInfo_Type] = "DSCTeamMemInfo";
		 SCInviteJoinTeam_Type = Crc32.GetCRC32("SCInviteJoinTeam");
		 _protobufnamecrc32["SCInviteJoinTeam"] = SCInviteJoinTeam_Type;
		 _msgName[SCInviteJoinTeam_Type] = "SCInviteJoinTeam";
		 SCLeaderKickMember_Type = Crc32.GetCRC32("SCLeaderKickMember");
		 _protobufnamecrc32["SCLeaderKickMember"] = SCLeaderKickMember_Type;
		 _msgName[SCLeaderKickMember_Type] = "SCLeaderKickMember";
		 SCMemLeaveTeam_Type = Crc32.GetCRC32("SCMemLeaveTeam");
		 _protobufnamecrc32["SCMemLeaveTeam"] = SCMemLeaveTeam_Type;
		 _msgName[SCMemLeaveTeam_Type] = "SCMemLeaveTeam";
		 CSReqShutDownSocket_Type = Crc32.GetCRC32("CSReqShutDownSocket");
		 _protobufnamecrc32["CSReqShutDownSocket"] = CSReqShutDownSocket_Type;
		 _msgName[CSReqShutDownSocket_Type] = "CSReqShutDownSocket";
		 CSChangeSkin_Type = Crc32.GetCRC32("CSChangeSkin");
		 _protobufnamecrc32["CSChangeSkin"] = CSChangeSkin_Type;
		 _msgName[CSChangeSkin_Type] = "CSChangeSkin";
		 SCChangeSkin_Type = Crc32.GetCRC32("SCChangeSkin");
		 _protobufnamecrc32["SCChangeSkin"] = SCChangeSkin_Type;
		 _msgName[SCChangeSkin_Type] = "SCChangeSkin";
		 CSUpdateLanguage_Type = Crc32.GetCRC32("CSUpdateLanguage");
		 _protobufnamecrc32["CSUpdateLanguage"] = CSUpdateLanguage_Type;
		 _msgName[CSUpdateLanguage_Type] = "CSUpdateLanguage";
		 // If Crc32.GetCRC32 throws for any name, the whole type initializer fails. The runtime
		 // then throws TypeInitializationException on this and every later use of SCMessageInit,
		 // not only for the name that failed.
		 DSCPItem_Type = Crc32.GetCRC32("DSCPItem");
		 _protobufnamecrc32["DSCPItem"] = DSCPItem_Type;
		 _msgName[DSCPItem_Type] = "DSCPItem";
		 DSCPItemArray_Type = Crc32.GetCRC32("DSCPItemArray");
		 _protobufnamecrc32["DSCPItemArray"] = DSCPItemArray_Type;
		 _msgName[DSCPItemArray_Type] = "DSCPItemArray";
		 DSCUserBase_Type = Crc32.GetCRC32("DSCUserBase");
		 _protobufnamecrc32["DSCUserBase"] = DSCUserBase_Type;
		 _msgName[DSCUserBase_Type] = "DSCUserBase";
		 // This is the last triple. The order of the triples does not change any id. It only
		 // decides which name stays in msgNameMap if two ids ever coincide.
		 SCUpdateLanguage_Type = Crc32.GetCRC32("SCUpdateLanguage");
		 _protobufnamecrc32["SCUpdateLanguage"] = SCUpdateLanguage_Type;
		 _msgName[SCUpdateLanguage_Type] = "SCUpdateLanguage";
		}
		
	 	/// <summary>
	 	/// Returns the live dictionary, not a copy. Entries a caller adds or removes therefore
	 	/// change what GetCrc32ByPBName returns. GetMsgProtoById and regMsgProcess are not
	 	/// affected, because they read the id fields rather than this map.
	 	/// </summary>
	 	public static Dictionary<string, uint> protobufnamecrc32
		{
			get
			{
				return _protobufnamecrc32;
			}
		}
		
		/// <summary>
		/// Also returns the live instance. Indexing it with an id that no name produced throws
		/// KeyNotFoundException, while TryGetValue or ContainsKey report a miss without throwing.
		/// </summary>
		public static Dictionary<uint, string> msgNameMap
		{
			get
			{
				return _msgName;
			}
		}
		
		/// <summary>
		/// Decodes one message body. It compares msgId with each id field in declaration order, and
		/// at the first match protobuf-net's Serializer.Deserialize builds the matching msgmodel
		/// type from the stream. Reading starts at the stream's current position. Plain Deserialize
		/// has no length prefix and reads to the end of the stream, so the stream must hold just
		/// this one body. The result is typed object, so callers cast it or test it with is.
		/// </summary>
		public static object GetMsgProtoById(uint msgId, Stream stream)
		{ 
		 // First check of a linear scan. A type near the bottom, such as SCUpdateLanguage, is
		 // found only after every earlier comparison fails. Reordering the checks changes no
		 // result unless two fields hold the same value.
		 if (msgId == CSBattlePlayOver_Type)
		{
			// Bytes that protobuf-net cannot parse make Deserialize throw, and the exception
			// leaves this method. A null return is used only for an id with no branch.
			return Serializer.Deserialize<CSBattlePlayOver>(stream);
		 }
		 if (msgId == CSBattleResult_Type)
		{
			return Serializer.Deserialize<CSBattleResult>(stream);
		 }
		 if (msgId == CSCancelMatch_Type)
		{
			return Serializer.Deserialize<CSCancelMatch>(stream);
		 }
		 if (msgId == CSCommand_Type)
		{
			return Serializer.Deserialize<CSCommand>(stream);
		 }
		 if (msgId == CSFrameHash_Type)
		{
			return Serializer.Deserialize<CSFrameHash>(stream);
		 }
		 if (msgId == CSGetLoseFrame_Type)
		{
			return Serializer.Deserialize<CSGetLoseFrame>(stream);
		 }
		 if (msgId == CSGetReconnectLoseFrames_Type)
		{
			return Serializer.Deserialize<CSGetReconnectLoseFrames>(stream);
		 }
		 if (msgId == CSLoadMapDataOver_Type)
		{
			return Serializer.Deserialize<CSLoadMapDataOver>(stream);
		 }
		 if (msgId == CSReqFight_Type)
		{
			return Serializer.Deserialize<CSReqFight>(stream);
		 }
		 // Returns the bare msgmodel DSCFrames. The DSCFramesMessage wrapper that regMsgProcess
		 // builds plays no part in decoding here.
		 if (msgId == DSCFrames_Type)
		{
			return Serializer.Deserialize<DSCFrames>(stream);
		 }
		 if (msgId == DSCLeaveBattle_Type)
		{
			return Serializer.Deserialize<DSCLeaveBattle>(stream);
		 }
		 if (msgId == DSCMatchComplete_Type)
		{
			return Serializer.Deserialize<DSCMatchComplete>(stream);
		 }
		 if (msgId == DSCStartBattle_Type)
		{
			return Serializer.Deserialize<DSCStartBattle>(stream);
		 }
		 if (msgId == SCBattleResult_Type)
		{
			return Serializer.Deserialize<SCBattleResult>(stream);
		 }
		 if (msgId == SCCancelMatch_Type)
		{
			return Serializer.Deserialize<SCCancelMatch>(stream);
		 }
		 if (msgId == SCReqFight_Type)
		{
			return Serializer.Deserialize<SCReqFight>(stream);
		 }
		 // Each branch returns at once, so the remaining comparisons are skipped after a match. No
		 // branch falls through to another type.
		 if (msgId == CSChatPlayerInfo_Type)
		{
			return Serializer.Deserialize<CSChatPlayerInfo>(stream);
		 }
		 if (msgId == CSLoadChatBroadcast_Type)
		{
			return Serializer.Deserialize<CSLoadChatBroadcast>(stream);
		 }
		 if (msgId == CSSendChat_Type)
		{
			return Serializer.Deserialize<CSSendChat>(stream);
		 }
		 if (msgId == SCChatError_Type)
		{
			return Serializer.Deserialize<SCChatError>(stream);
		 }
		 if (msgId == SCChatPlayerInfo_Type)
		{
			return Serializer.Deserialize<SCChatPlayerInfo>(stream);
		 }
		 if (msgId == SCLoadChatBroadcast_Type)
		{
			return Serializer.Deserialize<SCLoadChatBroadcast>(stream);
		 }
		 if (msgId == SCSendChat_Type)
		{
			return Serializer.Deserialize<SCSendChat>(stream);
		 }
		 if (msgId == CSEnterGame_Type)
		{
			return Serializer.Deserialize<CSEnterGame>(stream);
		 }
		 if (msgId == CSReconnect_Type)
		{
			return Serializer.Deserialize<CSReconnect>(stream);
		 }
		 if (msgId == CSUpdateGuidevar_Type)
		{
			return Serializer.Deserialize<CSUpdateGuidevar>(stream);
		 }
		 if (msgId == DSCClientCookie_Type)
		{
			return Serializer.Deserialize<DSCClientCookie>(stream);
		 }
		 if (msgId == DSCReturnLogin_Type)
		{
			return Serializer.Deserialize<DSCReturnLogin>(stream);
		 }
		 if (msgId == SCEnterGame_Type)
		{
			return Serializer.Deserialize<SCEnterGame>(stream);
		 }
		 if (msgId == SCReconnect_Type)
		{
			return Serializer.Deserialize<SCReconnect>(stream);
		 }
		 if (msgId == CSFollow_Type)
		{
			return Serializer.Deserialize<CSFollow>(stream);
		 }
		 if (msgId == CSFollowCancel_Type)
		{
			return Serializer.Deserialize<CSFollowCancel>(stream);
		 }
		 if (msgId == CSFriendsInfo_Type)
		{
			return Serializer.Deserialize<CSFriendsInfo>(stream);
		 }
		 if (msgId == CSLike_Type)
		{
			return Serializer.Deserialize<CSLike>(stream);
		 }
		 if (msgId == CSPushUser_Type)
		{
			return Serializer.Deserialize<CSPushUser>(stream);
		 }
		 if (msgId == CSSearchUserName_Type)
		{
			return Serializer.Deserialize<CSSearchUserName>(stream);
		 }
		 if (msgId == DSCFriendOnline_Type)
		{
			return Serializer.Deserialize<DSCFriendOnline>(stream);
		 }
		 if (msgId == SCFollow_Type)
		{
			return Serializer.Deserialize<SCFollow>(stream);
		 }
		 if (msgId == SCFollowCancel_Type)
		{
			return Serializer.Deserialize<SCFollowCancel>(stream);
		 }
		 if (msgId == SCFriendsInfo_Type)
		{
			return Serializer.Deserialize<SCFriendsInfo>(stream);
		 }
		 if (msgId == SCLike_Type)
		{
			return Serializer.Deserialize<SCLike>(stream);
		 }
		 if (msgId == SCPushUser_Type)
		{
			return Serializer.Deserialize<SCPushUser>(stream);
		 }
		 if (msgId == SCSearchUserName_Type)
		{
			return Serializer.Deserialize<SCSearchUserName>(stream);
		 }
		 // The generic argument fixes the result type. With msgId equal to
		 // DSCGClientParameter_Type, the returned object is a DSCGClientParameter, never a
		 // DSCGClientParameterMessage.
		 if (msgId == DSCGClientParameter_Type)
		{
			return Serializer.Deserialize<DSCGClientParameter>(stream);
		 }
		 if (msgId == DSCSeasonData_Type)
		{
			return Serializer.Deserialize<DSCSeasonData>(stream);
		 }
		 if (msgId == DSCSeasonReward_Type)
		{
			return Serializer.Deserialize<DSCSeasonReward>(stream);
		 }
		 if (msgId == CSChangeKing_Type)
		{
			return Serializer.Deserialize<CSChangeKing>(stream);
		 }
		 if (msgId == SCChangeKing_Type)
		{
			return Serializer.Deserialize<SCChangeKing>(stream);
		 }
		 if (msgId == CSLoadPlayerData_Type)
		{
			return Serializer.Deserialize<CSLoadPlayerData>(stream);
		 }
		 if (msgId == SCLoadPlayerData_Type)
		{
			return Serializer.Deserialize<SCLoadPlayerData>(stream);
		 }
		 // Example: with msgId equal to CSLogin_Type, every earlier check fails, this one matches,
		 // and the rest of the stream comes back as a CSLogin instance.
		 if (msgId == CSLogin_Type)
		{
			return Serializer.Deserialize<CSLogin>(stream);
		 }
		 if (msgId == CSLoginVerify_Type)
		{
			return Serializer.Deserialize<CSLoginVerify>(stream);
		 }
		 if (msgId == SCLogin_Type)
		{
			return Serializer.Deserialize<SCLogin>(stream);
		 }
		 if (msgId == SCLoginVerify_Type)
		{
			return Serializer.Deserialize<SCLoginVerify>(stream);
		 }
		 if (msgId == CSLoadMail_Type)
		{
			return Serializer.Deserialize<CSLoadMail>(stream);
		 }
		 if (msgId == CSMailDelet_Type)
		{
			return Serializer.Deserialize<CSMailDelet>(stream);
		 }
		 if (msgId == CSMailReceiveReward_Type)
		{
			return Serializer.Deserialize<CSMailReceiveReward>(stream);
		 }
		 if (msgId == CSReadMail_Type)
		{
			return Serializer.Deserialize<CSReadMail>(stream);
		 }
		 if (msgId == SCLoadMail_Type)
		{
			return Serializer.Deserialize<SCLoadMail>(stream);
		 }
		 if (msgId == SCMailDelet_Type)
		{
			return Serializer.Deserialize<SCMailDelet>(stream);
		 }
		 if (msgId == SCMailReceiveReward_Type)
		{
			return Serializer.Deserialize<SCMailReceiveReward>(stream);
		 }
		 // Each comparison uses the field's value at call time. That is the value the static
		 // constructor stored, which is also this name's key in msgNameMap, unless someone has
		 // overwritten the field since.
		 if (msgId == SCReadMail_Type)
		{
			return Serializer.Deserialize<SCReadMail>(stream);
		 }
		 if (msgId == CSUpdateRecvBulletinTime_Type)
		{
			return Serializer.Deserialize<CSUpdateRecvBulletinTime>(stream);
		 }
		 if (msgId == DSCPushNotice_Type)
		{
			return Serializer.Deserialize<DSCPushNotice>(stream);
		 }
		 if (msgId == CSChangePhiz_Type)
		{
			return Serializer.Deserialize<CSChangePhiz>(stream);
		 }
		 if (msgId == SCChangePhiz_Type)
		{
			return Serializer.Deserialize<SCChangePhiz>(stream);
		 }
		 if (msgId == CSPing_Type)
		{
			return Serializer.Deserialize<CSPing>(stream);
		 }
		 if (msgId == SCPing_Type)
		{
			return Serializer.Deserialize<SCPing>(stream);
		 }
		 if (msgId == CSChangeName_Type)
		{
			return Serializer.Deserialize<CSChangeName>(stream);
		 }
		 if (msgId == CSEditInfo_Type)
		{
			return Serializer.Deserialize<CSEditInfo>(stream);
		 }
		 if (msgId == CSSearchUser_Type)
		{
			return Serializer.Deserialize<CSSearchUser>(stream);
		 }
		 if (msgId == DSCPushServerTime_Type)
		{
			return Serializer.Deserialize<DSCPushServerTime>(stream);
		 }
		 if (msgId == SCChangeName_Type)
		{
			return Serializer.Deserialize<SCChangeName>(stream);
		 }
		 if (msgId == SCEditInfo_Type)
		{
			return Serializer.Deserialize<SCEditInfo>(stream);
		 }
		 if (msgId == SCSearchUser_Type)
		{
			return Serializer.Deserialize<SCSearchUser>(stream);
		 }
		 if (msgId == CSReqRank_Type)
		{
			return Serializer.Deserialize<CSReqRank>(stream);
		 }
		 if (msgId == SCReqRank_Type)
		{
			return Serializer.Deserialize<SCReqRank>(stream);
		 }
		 if (msgId == DSCPushReward_Type)
		{
			return Serializer.Deserialize<DSCPushReward>(stream);
		 }
		 if (msgId == CSBuy_Type)
		{
			return Serializer.Deserialize<CSBuy>(stream);
		 }
		 if (msgId == DSCPlayerCharge_Type)
		{
			return Serializer.Deserialize<DSCPlayerCharge>(stream);
		 }
		 if (msgId == SCBuy_Type)
		{
			return Serializer.Deserialize<SCBuy>(stream);
		 }
		 if (msgId == CSReceiveTaskReward_Type)
		{
			return Serializer.Deserialize<CSReceiveTaskReward>(stream);
		 }
		 if (msgId == SCReceiveTaskReward_Type)
		{
			return Serializer.Deserialize<SCReceiveTaskReward>(stream);
		 }
		 if (msgId == CSInviteJoinTeam_Type)
		{
			return Serializer.Deserialize<CSInviteJoinTeam>(stream);
		 }
		 if (msgId == CSInviteReply_Type)
		{
			return Serializer.Deserialize<CSInviteReply>(stream);
		 }
		 if (msgId == CSLeaderKickMember_Type)
		{
			return Serializer.Deserialize<CSLeaderKickMember>(stream);
		 }
		 if (msgId == CSMemLeaveTeam_Type)
		{
			return Serializer.Deserialize<CSMemLeaveTeam>(stream);
		 }
		 if (msgId == CSTeamMemInfo_Type)
		{
			return Serializer.Deserialize<CSTeamMemInfo>(stream);
		 }
		 if (msgId == DSCDismissTeam_Type)
		{
			return Serializer.Deserialize<DSCDismissTeam>(stream);
		 }
		 if (msgId == DSCFriendInviteJoinTeam_Type)
		{
			return Serializer.Deserialize<DSCFriendInviteJoinTeam>(stream);
		 }
		 if (msgId == DSCTeamMemInfo_Type)
		{
			return Serializer.Deserialize<DSCTeamMemInfo>(stream);
		 }
		 if (msgId == SCInviteJoinTeam_Type)
		{
			return Serializer.Deserialize<SCInviteJoinTeam>(stream);
		 }
		 if (msgId == SCLeaderKickMember_Type)
		{
			return Serializer.Deserialize<SCLeaderKickMember>(stream);
		 }
		 if (msgId == SCMemLeaveTeam_Type)
		{
			return Serializer.Deserialize<SCMemLeaveTeam>(stream);
		 }
		 if (msgId == CSReqShutDownSocket_Type)
		{
			return Serializer.Deserialize<CSReqShutDownSocket>(stream);
		 }
		 if (msgId == CSChangeSkin_Type)
		{
			return Serializer.Deserialize<CSChangeSkin>(stream);
		 }
		 if (msgId == SCChangeSkin_Type)
		{
			return Serializer.Deserialize<SCChangeSkin>(stream);
		 }
		 if (msgId == CSUpdateLanguage_Type)
		{
			return Serializer.Deserialize<CSUpdateLanguage>(stream);
		 }
		 // DSCPItem and DSCPItemArray are hashed from different strings and compared by exact id.
		 // The shared start of their names has no effect on which branch matches.
		 if (msgId == DSCPItem_Type)
		{
			return Serializer.Deserialize<DSCPItem>(stream);
		 }
		 if (msgId == DSCPItemArray_Type)
		{
			return Serializer.Deserialize<DSCPItemArray>(stream);
		 }
		 if (msgId == DSCUserBase_Type)
		{
			return Serializer.Deserialize<DSCUserBase>(stream);
		 }
		 // Last branch. A type added to the lists needs its own check here, or its id falls
		 // through to the null return.
		 if (msgId == SCUpdateLanguage_Type)
		{
			return Serializer.Deserialize<SCUpdateLanguage>(stream);
		 }
		// Reached only when msgId equals none of the id fields. Nothing has been read from the
		// stream at that point, so its position is unchanged when null comes back.
		return null;
		}
		
		/// <summary>
		/// Registers every message type with netWork and seeds SCMessageFactory, using one braced
		/// block per type in the same order as the id fields. Each block wraps a fresh default
		/// msgmodel instance in a message object and builds a new OnMsgProcess delegate that
		/// forwards to p. It then passes the id, the CLR type and that delegate to
		/// netWork.regMsgProcess, and finally hands the wrapper to SCMessageFactory.AddDefaultMsg.
		/// Every type is routed to the same handler p.
		/// </summary>
		internal static void regMsgProcess(GTCPNetwork netWork, OnMsgProcess p)
		{ 
			// m is reused across blocks. Each block assigns a new delegate to it before using it,
			// so no block passes on the previous block's delegate.
			OnMsgProcess m; 
		{
			// Wraps a default, empty msgmodel instance. GTCPMessage is the wrapper used for each
			// CS- and SC-prefixed type in this method.
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSBattlePlayOver());
			// Builds a separate delegate that calls p. If p is null, this line throws in the first
			// block, after the first wrapper is created but before anything is registered or added
			// to the factory.
			m = new OnMsgProcess(p.Invoke);
			// The id comes from the field that the static constructor filled, and that constructor
			// has already run because this method belongs to the same class. The typeof argument
			// names the same msgmodel type that GetMsgProtoById decodes for this id.
			netWork.regMsgProcess(SCMessageInit.CSBattlePlayOver_Type, typeof(msgmodel.CSBattlePlayOver), m);
			// AddDefaultMsg runs after netWork.regMsgProcess. If registration throws, this type's
			// wrapper never reaches the factory and all later blocks are skipped.
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSBattleResult());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSBattleResult_Type, typeof(msgmodel.CSBattleResult), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSCancelMatch());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSCancelMatch_Type, typeof(msgmodel.CSCancelMatch), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSCommand());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSCommand_Type, typeof(msgmodel.CSCommand), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSFrameHash());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSFrameHash_Type, typeof(msgmodel.CSFrameHash), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSGetLoseFrame());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSGetLoseFrame_Type, typeof(msgmodel.CSGetLoseFrame), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSGetReconnectLoseFrames());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSGetReconnectLoseFrames_Type, typeof(msgmodel.CSGetReconnectLoseFrames), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLoadMapDataOver());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLoadMapDataOver_Type, typeof(msgmodel.CSLoadMapDataOver), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReqFight());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReqFight_Type, typeof(msgmodel.CSReqFight), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// Each DSC-prefixed type gets a dedicated wrapper class, here DSCFramesMessage,
			// instead of GTCPMessage. The payload passed in is still a fresh default msgmodel
			// instance.
			DSCFramesMessage msg = new DSCFramesMessage( new msgmodel.DSCFrames());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCFrames_Type, typeof(msgmodel.DSCFrames), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCLeaveBattleMessage msg = new DSCLeaveBattleMessage( new msgmodel.DSCLeaveBattle());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCLeaveBattle_Type, typeof(msgmodel.DSCLeaveBattle), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCMatchCompleteMessage msg = new DSCMatchCompleteMessage( new msgmodel.DSCMatchComplete());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCMatchComplete_Type, typeof(msgmodel.DSCMatchComplete), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCStartBattleMessage msg = new DSCStartBattleMessage( new msgmodel.DSCStartBattle());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCStartBattle_Type, typeof(msgmodel.DSCStartBattle), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCBattleResult());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCBattleResult_Type, typeof(msgmodel.SCBattleResult), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCCancelMatch());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCCancelMatch_Type, typeof(msgmodel.SCCancelMatch), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCReqFight());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCReqFight_Type, typeof(msgmodel.SCReqFight), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSChatPlayerInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSChatPlayerInfo_Type, typeof(msgmodel.CSChatPlayerInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLoadChatBroadcast());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLoadChatBroadcast_Type, typeof(msgmodel.CSLoadChatBroadcast), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSSendChat());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSSendChat_Type, typeof(msgmodel.CSSendChat), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChatError());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChatError_Type, typeof(msgmodel.SCChatError), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChatPlayerInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChatPlayerInfo_Type, typeof(msgmodel.SCChatPlayerInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLoadChatBroadcast());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLoadChatBroadcast_Type, typeof(msgmodel.SCLoadChatBroadcast), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCSendChat());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCSendChat_Type, typeof(msgmodel.SCSendChat), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSEnterGame());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSEnterGame_Type, typeof(msgmodel.CSEnterGame), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReconnect());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReconnect_Type, typeof(msgmodel.CSReconnect), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSUpdateGuidevar());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSUpdateGuidevar_Type, typeof(msgmodel.CSUpdateGuidevar), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// Within a block, the wrapper class, the typeof argument and the id field all name the
			// same type, here DSCClientCookie. Mixing names across these three would register a
			// handler under one id for a different type.
			DSCClientCookieMessage msg = new DSCClientCookieMessage( new msgmodel.DSCClientCookie());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCClientCookie_Type, typeof(msgmodel.DSCClientCookie), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCReturnLoginMessage msg = new DSCReturnLoginMessage( new msgmodel.DSCReturnLogin());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCReturnLogin_Type, typeof(msgmodel.DSCReturnLogin), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCEnterGame());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCEnterGame_Type, typeof(msgmodel.SCEnterGame), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCReconnect());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCReconnect_Type, typeof(msgmodel.SCReconnect), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSFollow());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSFollow_Type, typeof(msgmodel.CSFollow), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSFollowCancel());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSFollowCancel_Type, typeof(msgmodel.CSFollowCancel), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSFriendsInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSFriendsInfo_Type, typeof(msgmodel.CSFriendsInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLike());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLike_Type, typeof(msgmodel.CSLike), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSPushUser());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSPushUser_Type, typeof(msgmodel.CSPushUser), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSSearchUserName());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSSearchUserName_Type, typeof(msgmodel.CSSearchUserName), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// msg is declared inside each braced block, so every block can give it its own wrapper
			// type, here DSCFriendOnlineMessage, without name clashes between blocks.
			DSCFriendOnlineMessage msg = new DSCFriendOnlineMessage( new msgmodel.DSCFriendOnline());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCFriendOnline_Type, typeof(msgmodel.DSCFriendOnline), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCFollow());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCFollow_Type, typeof(msgmodel.SCFollow), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCFollowCancel());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCFollowCancel_Type, typeof(msgmodel.SCFollowCancel), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCFriendsInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCFriendsInfo_Type, typeof(msgmodel.SCFriendsInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLike());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLike_Type, typeof(msgmodel.SCLike), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCPushUser());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCPushUser_Type, typeof(msgmodel.SCPushUser), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCSearchUserName());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCSearchUserName_Type, typeof(msgmodel.SCSearchUserName), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCGClientParameterMessage msg = new DSCGClientParameterMessage( new msgmodel.DSCGClientParameter());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCGClientParameter_Type, typeof(msgmodel.DSCGClientParameter), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCSeasonDataMessage msg = new DSCSeasonDataMessage( new msgmodel.DSCSeasonData());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCSeasonData_Type, typeof(msgmodel.DSCSeasonData), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCSeasonRewardMessage msg = new DSCSeasonRewardMessage( new msgmodel.DSCSeasonReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCSeasonReward_Type, typeof(msgmodel.DSCSeasonReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSChangeKing());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSChangeKing_Type, typeof(msgmodel.CSChangeKing), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChangeKing());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChangeKing_Type, typeof(msgmodel.SCChangeKing), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLoadPlayerData());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLoadPlayerData_Type, typeof(msgmodel.CSLoadPlayerData), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLoadPlayerData());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLoadPlayerData_Type, typeof(msgmodel.SCLoadPlayerData), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLogin());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLogin_Type, typeof(msgmodel.CSLogin), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLoginVerify());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLoginVerify_Type, typeof(msgmodel.CSLoginVerify), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLogin());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLogin_Type, typeof(msgmodel.SCLogin), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLoginVerify());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLoginVerify_Type, typeof(msgmodel.SCLoginVerify), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLoadMail());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLoadMail_Type, typeof(msgmodel.CSLoadMail), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSMailDelet());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSMailDelet_Type, typeof(msgmodel.CSMailDelet), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSMailReceiveReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSMailReceiveReward_Type, typeof(msgmodel.CSMailReceiveReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReadMail());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReadMail_Type, typeof(msgmodel.CSReadMail), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLoadMail());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLoadMail_Type, typeof(msgmodel.SCLoadMail), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCMailDelet());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCMailDelet_Type, typeof(msgmodel.SCMailDelet), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCMailReceiveReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCMailReceiveReward_Type, typeof(msgmodel.SCMailReceiveReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCReadMail());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCReadMail_Type, typeof(msgmodel.SCReadMail), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSUpdateRecvBulletinTime());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSUpdateRecvBulletinTime_Type, typeof(msgmodel.CSUpdateRecvBulletinTime), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPushNoticeMessage msg = new DSCPushNoticeMessage( new msgmodel.DSCPushNotice());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPushNotice_Type, typeof(msgmodel.DSCPushNotice), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSChangePhiz());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSChangePhiz_Type, typeof(msgmodel.CSChangePhiz), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChangePhiz());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChangePhiz_Type, typeof(msgmodel.SCChangePhiz), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// CS-prefixed types are registered here together with the SC and DSC ones, so netWork
			// gets a handler for every id this class defines, whatever its prefix.
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSPing());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSPing_Type, typeof(msgmodel.CSPing), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCPing());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCPing_Type, typeof(msgmodel.SCPing), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSChangeName());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSChangeName_Type, typeof(msgmodel.CSChangeName), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSEditInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSEditInfo_Type, typeof(msgmodel.CSEditInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSSearchUser());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSSearchUser_Type, typeof(msgmodel.CSSearchUser), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPushServerTimeMessage msg = new DSCPushServerTimeMessage( new msgmodel.DSCPushServerTime());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPushServerTime_Type, typeof(msgmodel.DSCPushServerTime), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChangeName());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChangeName_Type, typeof(msgmodel.SCChangeName), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCEditInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCEditInfo_Type, typeof(msgmodel.SCEditInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCSearchUser());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCSearchUser_Type, typeof(msgmodel.SCSearchUser), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReqRank());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReqRank_Type, typeof(msgmodel.CSReqRank), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCReqRank());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCReqRank_Type, typeof(msgmodel.SCReqRank), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPushRewardMessage msg = new DSCPushRewardMessage( new msgmodel.DSCPushReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPushReward_Type, typeof(msgmodel.DSCPushReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSBuy());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSBuy_Type, typeof(msgmodel.CSBuy), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPlayerChargeMessage msg = new DSCPlayerChargeMessage( new msgmodel.DSCPlayerCharge());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPlayerCharge_Type, typeof(msgmodel.DSCPlayerCharge), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCBuy());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCBuy_Type, typeof(msgmodel.SCBuy), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReceiveTaskReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReceiveTaskReward_Type, typeof(msgmodel.CSReceiveTaskReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCReceiveTaskReward());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCReceiveTaskReward_Type, typeof(msgmodel.SCReceiveTaskReward), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSInviteJoinTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSInviteJoinTeam_Type, typeof(msgmodel.CSInviteJoinTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSInviteReply());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSInviteReply_Type, typeof(msgmodel.CSInviteReply), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSLeaderKickMember());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSLeaderKickMember_Type, typeof(msgmodel.CSLeaderKickMember), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSMemLeaveTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSMemLeaveTeam_Type, typeof(msgmodel.CSMemLeaveTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSTeamMemInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSTeamMemInfo_Type, typeof(msgmodel.CSTeamMemInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// The wrappers, payloads and delegates are created on every call. Calling
			// regMsgProcess again builds new objects and hands them to netWork and the factory
			// once more.
			DSCDismissTeamMessage msg = new DSCDismissTeamMessage( new msgmodel.DSCDismissTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCDismissTeam_Type, typeof(msgmodel.DSCDismissTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCFriendInviteJoinTeamMessage msg = new DSCFriendInviteJoinTeamMessage( new msgmodel.DSCFriendInviteJoinTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCFriendInviteJoinTeam_Type, typeof(msgmodel.DSCFriendInviteJoinTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCTeamMemInfoMessage msg = new DSCTeamMemInfoMessage( new msgmodel.DSCTeamMemInfo());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCTeamMemInfo_Type, typeof(msgmodel.DSCTeamMemInfo), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCInviteJoinTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCInviteJoinTeam_Type, typeof(msgmodel.SCInviteJoinTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCLeaderKickMember());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCLeaderKickMember_Type, typeof(msgmodel.SCLeaderKickMember), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCMemLeaveTeam());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCMemLeaveTeam_Type, typeof(msgmodel.SCMemLeaveTeam), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSReqShutDownSocket());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSReqShutDownSocket_Type, typeof(msgmodel.CSReqShutDownSocket), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSChangeSkin());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSChangeSkin_Type, typeof(msgmodel.CSChangeSkin), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCChangeSkin());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCChangeSkin_Type, typeof(msgmodel.SCChangeSkin), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			GTCPMessage msg = new GTCPMessage( new msgmodel.CSUpdateLanguage());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.CSUpdateLanguage_Type, typeof(msgmodel.CSUpdateLanguage), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPItemMessage msg = new DSCPItemMessage( new msgmodel.DSCPItem());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPItem_Type, typeof(msgmodel.DSCPItem), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCPItemArrayMessage msg = new DSCPItemArrayMessage( new msgmodel.DSCPItemArray());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCPItemArray_Type, typeof(msgmodel.DSCPItemArray), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			DSCUserBaseMessage msg = new DSCUserBaseMessage( new msgmodel.DSCUserBase());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.DSCUserBase_Type, typeof(msgmodel.DSCUserBase), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		{
			// Last block. It mirrors the last id field and the last branch of GetMsgProtoById, so
			// a type appended to those lists needs a block here too.
			GTCPMessage msg = new GTCPMessage( new msgmodel.SCUpdateLanguage());
			m = new OnMsgProcess(p.Invoke);
			netWork.regMsgProcess(SCMessageInit.SCUpdateLanguage_Type, typeof(msgmodel.SCUpdateLanguage), m);
			SCMessageFactory.AddDefaultMsg(msg);}
		}
		
		/// <summary>
		/// Returns the id for an exact message name from _protobufnamecrc32, or 0 when the name is
		/// not a key. Matching is ordinal and case-sensitive, so "csping" does not find "CSPing". A
		/// null name makes ContainsKey throw ArgumentNullException. Changes made through
		/// protobufnamecrc32 show up here, because both use the same dictionary.
		/// </summary>
		public static uint GetCrc32ByPBName(string name)
		{
			// ContainsKey followed by the indexer looks the key up twice. The guard keeps the
			// indexer from throwing KeyNotFoundException for an unknown name.
			if (_protobufnamecrc32.ContainsKey(name) == true)
				return _protobufnamecrc32[name];
			// This 0 is the not-found result, returned for any name the static constructor did not
			// store and no caller added through protobufnamecrc32.
			return 0;
		}
		 
	 }
}

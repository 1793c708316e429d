/*
 * Builds static lookup tables for the game's TCP message protocol, keyed by numeric message id
 * and, for listeners, by message class. Init registers every known message id with its ProtoType
 * (CS, SC or DSC) and, for each DSC message, also creates a listener object and files it under
 * both its id and its class. Register writes every id into one table and copies SC and DSC ids
 * into a second one that holds only those kinds, so the receivable table is a subset of the full
 * one. The four TryGet methods only read these shared tables and log an error on a miss. Init must
 * run exactly once, before any lookup, because every insert uses Dictionary.Add.
 */
namespace obneto.game.tcp.pro
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	using ProtoBuf;

	/// <summary>
	/// Static registry with no instance state: all four dictionaries are shared process-wide and
	/// are filled only by Register and AddDSCListener.
	/// </summary>
	public class SCMessageGen
	{
		/// <summary>
		/// Initial capacity handed to each dictionary. Init registers more than 64 message ids, so
		/// _protoTypes and _canReceiveProtoTypes grow past it. The 39 DSC listeners stay within it,
		/// so the two listener maps do not resize during Init.
		/// </summary>
		private const int capacity = 64;
		
		/// <summary>
		/// Maps every registered message id to its ProtoType, whatever the kind. Ids are unique
		/// keys, so registering the same id twice throws.
		/// </summary>
		private static Dictionary<uint, ProtoType> _protoTypes = new Dictionary<uint, ProtoType>(capacity);
		
		/// <summary>
		/// Holds only the SC and DSC entries of _protoTypes, with the same ids and values. A CS id
		/// is present in _protoTypes but never here, which lets callers tell receivable ids apart
		/// from the rest.
		/// </summary>
		private static Dictionary<uint, ProtoType> _canReceiveProtoTypes = new Dictionary<uint, ProtoType>(capacity);
		
		/// <summary>
		/// Listener lookup by message id. The key comes from the listener's own p_msgId, not from
		/// the id passed to Register.
		/// </summary>
		private static Dictionary<uint, DSCListener> _msgId2dscListener = new Dictionary<uint, DSCListener>(capacity);
		
		/// <summary>
		/// Listener lookup by message class, so the same listener object can be found from either
		/// its id or its type.
		/// </summary>
		private static Dictionary<Type, DSCListener> _type2dscListener = new Dictionary<Type, DSCListener>(capacity);

		/// <summary>
		/// Fills all four tables and is not idempotent. A second call throws on the first Register,
		/// because 2853087092 is already a key in _protoTypes. Any lookup made before this runs
		/// misses and logs an error.
		/// </summary>
		public static void Init()
		{
			// Entries are grouped roughly by feature, each with CS requests, DSC pushes with their
			// listeners, then SC replies. Each CS entry reaches only _protoTypes.
			Register(typeof(msgmodel.CSBattlePlayOver), "CSBattlePlayOver", 2853087092U, ProtoType.CS);
			Register(typeof(msgmodel.CSBattleResult), "CSBattleResult", 781845830U, ProtoType.CS);
			Register(typeof(msgmodel.CSBossDead), "CSBossDead", 3879931011U, ProtoType.CS);
			Register(typeof(msgmodel.CSCancelMatch), "CSCancelMatch", 867140434U, ProtoType.CS);
			Register(typeof(msgmodel.CSCommand), "CSCommand", 2070641945U, ProtoType.CS);
			Register(typeof(msgmodel.CSFrameHash), "CSFrameHash", 2005999369U, ProtoType.CS);
			Register(typeof(msgmodel.CSGetLoseFrame), "CSGetLoseFrame", 232313134U, ProtoType.CS);
			Register(typeof(msgmodel.CSGetReconnectLoseFrames), "CSGetReconnectLoseFrames", 3560260359U, ProtoType.CS);
			Register(typeof(msgmodel.CSLoadMapDataOver), "CSLoadMapDataOver", 1320954247U, ProtoType.CS);
			Register(typeof(msgmodel.CSPushGameEvent), "CSPushGameEvent", 1577236948U, ProtoType.CS);
			Register(typeof(msgmodel.CSReqFight), "CSReqFight", 1394904562U, ProtoType.CS);
			Register(typeof(msgmodel.CSSurvivalModeBatResult), "CSSurvivalModeBatResult", 197566859U, ProtoType.CS);
			// Each DSC registration is followed at once by its listener. The ProtoType goes into
			// both id tables, and the listener goes into both listener tables.
			Register(typeof(msgmodel.DSCCancelMatch), "DSCCancelMatch", 717744950U, ProtoType.DSC);
			// The object initializer assigns p_type after the listener's constructor has run, so
			// AddDSCListener sees it set. p_msgId is not assigned here; it comes from the listener
			// object itself.
			AddDSCListener(new DSCCancelMatchMessage{p_type = typeof(msgmodel.DSCCancelMatch)});
			Register(typeof(msgmodel.DSCFrames), "DSCFrames", 2150141823U, ProtoType.DSC);
			AddDSCListener(new DSCFramesMessage{p_type = typeof(msgmodel.DSCFrames)});
			Register(typeof(msgmodel.DSCLeaveBattle), "DSCLeaveBattle", 3350175656U, ProtoType.DSC);
			AddDSCListener(new DSCLeaveBattleMessage{p_type = typeof(msgmodel.DSCLeaveBattle)});
			Register(typeof(msgmodel.DSCMatchComplete), "DSCMatchComplete", 836518742U, ProtoType.DSC);
			AddDSCListener(new DSCMatchCompleteMessage{p_type = typeof(msgmodel.DSCMatchComplete)});
			Register(typeof(msgmodel.DSCReqFight), "DSCReqFight", 1893562599U, ProtoType.DSC);
			AddDSCListener(new DSCReqFightMessage{p_type = typeof(msgmodel.DSCReqFight)});
			Register(typeof(msgmodel.DSCStartBattle), "DSCStartBattle", 2001730047U, ProtoType.DSC);
			AddDSCListener(new DSCStartBattleMessage{p_type = typeof(msgmodel.DSCStartBattle)});
			// SC entries land in _protoTypes and _canReceiveProtoTypes, but get no listener. So
			// TryGetDSCListener would log and return false for them.
			Register(typeof(msgmodel.SCBattlePlayOver), "SCBattlePlayOver", 2011649097U, ProtoType.SC);
			Register(typeof(msgmodel.SCBattleResult), "SCBattleResult", 433976659U, ProtoType.SC);
			Register(typeof(msgmodel.SCCancelMatch), "SCCancelMatch", 2251439940U, ProtoType.SC);
			Register(typeof(msgmodel.SCLoadMapDataOver), "SCLoadMapDataOver", 2266618301U, ProtoType.SC);
			Register(typeof(msgmodel.SCSurvivalModeBatResult), "SCSurvivalModeBatResult", 2584456947U, ProtoType.SC);
			// Ids here are not in numeric order and come from no computation in this class. Each
			// must be unique across the whole method, whichever feature group it belongs to.
			Register(typeof(msgmodel.CSChatPlayerInfo), "CSChatPlayerInfo", 456329280U, ProtoType.CS);
			Register(typeof(msgmodel.CSLoadChatBroadcast), "CSLoadChatBroadcast", 1037770398U, ProtoType.CS);
			Register(typeof(msgmodel.CSSendChat), "CSSendChat", 2570139120U, ProtoType.CS);
			Register(typeof(msgmodel.DSCSendChat), "DSCSendChat", 3133718757U, ProtoType.DSC);
			AddDSCListener(new DSCSendChatMessage{p_type = typeof(msgmodel.DSCSendChat)});
			Register(typeof(msgmodel.SCChatError), "SCChatError", 378530027U, ProtoType.SC);
			Register(typeof(msgmodel.SCChatPlayerInfo), "SCChatPlayerInfo", 3336239997U, ProtoType.SC);
			Register(typeof(msgmodel.SCLoadChatBroadcast), "SCLoadChatBroadcast", 2962232737U, ProtoType.SC);
			Register(typeof(msgmodel.CSEnterGame), "CSEnterGame", 312692467U, ProtoType.CS);
			Register(typeof(msgmodel.CSReconnect), "CSReconnect", 2435669298U, ProtoType.CS);
			Register(typeof(msgmodel.CSUpdateGuidevar), "CSUpdateGuidevar", 2534168335U, ProtoType.CS);
			Register(typeof(msgmodel.DSCClientCookie), "DSCClientCookie", 4122676543U, ProtoType.DSC);
			AddDSCListener(new DSCClientCookieMessage{p_type = typeof(msgmodel.DSCClientCookie)});
			Register(typeof(msgmodel.DSCReturnLogin), "DSCReturnLogin", 976865343U, ProtoType.DSC);
			AddDSCListener(new DSCReturnLoginMessage{p_type = typeof(msgmodel.DSCReturnLogin)});
			Register(typeof(msgmodel.SCEnterGame), "SCEnterGame", 1116762888U, ProtoType.SC);
			Register(typeof(msgmodel.SCReconnect), "SCReconnect", 3239993545U, ProtoType.SC);
			Register(typeof(msgmodel.CSFollow), "CSFollow", 3158432561U, ProtoType.CS);
			Register(typeof(msgmodel.CSFollowCancel), "CSFollowCancel", 2415645448U, ProtoType.CS);
			Register(typeof(msgmodel.CSFriendsInfo), "CSFriendsInfo", 2735988409U, ProtoType.CS);
			Register(typeof(msgmodel.CSLike), "CSLike", 4116205222U, ProtoType.CS);
			Register(typeof(msgmodel.CSPushUser), "CSPushUser", 3405768888U, ProtoType.CS);
			Register(typeof(msgmodel.CSSearchUserName), "CSSearchUserName", 2466016965U, ProtoType.CS);
			Register(typeof(msgmodel.DSCFriendOnline), "DSCFriendOnline", 587263661U, ProtoType.DSC);
			AddDSCListener(new DSCFriendOnlineMessage{p_type = typeof(msgmodel.DSCFriendOnline)});
			Register(typeof(msgmodel.SCFollow), "SCFollow", 1457471202U, ProtoType.SC);
			Register(typeof(msgmodel.SCFollowCancel), "SCFollowCancel", 3099337501U, ProtoType.SC);
			Register(typeof(msgmodel.SCFriendsInfo), "SCFriendsInfo", 378430127U, ProtoType.SC);
			Register(typeof(msgmodel.SCLike), "SCLike", 2836926149U, ProtoType.SC);
			Register(typeof(msgmodel.SCPushUser), "SCPushUser", 4285279363U, ProtoType.SC);
			Register(typeof(msgmodel.SCSearchUserName), "SCSearchUserName", 1326816760U, ProtoType.SC);
			// Adding a new DSC message takes both calls: Register for the id tables and
			// AddDSCListener for the listener tables. Leaving out the second makes the id
			// receivable but without a listener.
			Register(typeof(msgmodel.DSCGClientParameter), "DSCGClientParameter", 434968636U, ProtoType.DSC);
			AddDSCListener(new DSCGClientParameterMessage{p_type = typeof(msgmodel.DSCGClientParameter)});
			Register(typeof(msgmodel.DSCPlayerInheritLadder), "DSCPlayerInheritLadder", 1119892761U, ProtoType.DSC);
			AddDSCListener(new DSCPlayerInheritLadderMessage{p_type = typeof(msgmodel.DSCPlayerInheritLadder)});
			Register(typeof(msgmodel.DSCSeasonData), "DSCSeasonData", 4049521369U, ProtoType.DSC);
			AddDSCListener(new DSCSeasonDataMessage{p_type = typeof(msgmodel.DSCSeasonData)});
			Register(typeof(msgmodel.DSCSeasonReward), "DSCSeasonReward", 3039455423U, ProtoType.DSC);
			AddDSCListener(new DSCSeasonRewardMessage{p_type = typeof(msgmodel.DSCSeasonReward)});
			Register(typeof(msgmodel.CSChangeBatConfig), "CSChangeBatConfig", 2239323162U, ProtoType.CS);
			Register(typeof(msgmodel.CSChangeKing), "CSChangeKing", 3638405107U, ProtoType.CS);
			Register(typeof(msgmodel.CSChangeSurvivalBatConfig), "CSChangeSurvivalBatConfig", 3549030611U, ProtoType.CS);
			Register(typeof(msgmodel.CSChangeSurvivalUseingBatConfig), "CSChangeSurvivalUseingBatConfig", 4114000882U, ProtoType.CS);
			Register(typeof(msgmodel.CSLevelUpUnit), "CSLevelUpUnit", 1893507865U, ProtoType.CS);
			Register(typeof(msgmodel.DSCUpdateSurvivalBatConfig), "DSCUpdateSurvivalBatConfig", 741294812U, ProtoType.DSC);
			AddDSCListener(new DSCUpdateSurvivalBatConfigMessage{p_type = typeof(msgmodel.DSCUpdateSurvivalBatConfig)});
			Register(typeof(msgmodel.SCChangeBatConfig), "SCChangeBatConfig", 1289530400U, ProtoType.SC);
			Register(typeof(msgmodel.SCChangeKing), "SCChangeKing", 2474113012U, ProtoType.SC);
			Register(typeof(msgmodel.SCChangeSurvivalBatConfig), "SCChangeSurvivalBatConfig", 4034034894U, ProtoType.SC);
			Register(typeof(msgmodel.SCChangeSurvivalUseingBatConfig), "SCChangeSurvivalUseingBatConfig", 2582216219U, ProtoType.SC);
			Register(typeof(msgmodel.SCLevelUpUnit), "SCLevelUpUnit", 3309379343U, ProtoType.SC);
			Register(typeof(msgmodel.CSCreateLegion), "CSCreateLegion", 1625254506U, ProtoType.CS);
			Register(typeof(msgmodel.CSEditLegionBase), "CSEditLegionBase", 68447986U, ProtoType.CS);
			Register(typeof(msgmodel.CSLeadderDemotion), "CSLeadderDemotion", 517872559U, ProtoType.CS);
			Register(typeof(msgmodel.CSLeaderPromotion), "CSLeaderPromotion", 3876153324U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionDonateToPlayer), "CSLegionDonateToPlayer", 3615007460U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionInviteReply), "CSLegionInviteReply", 2610173554U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionLeaderAgreeJoin), "CSLegionLeaderAgreeJoin", 1651050027U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionLeaderKickMem), "CSLegionLeaderKickMem", 2692347232U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionMemInfo), "CSLegionMemInfo", 2039180698U, ProtoType.CS);
			Register(typeof(msgmodel.CSLegionReqDonation), "CSLegionReqDonation", 1116434528U, ProtoType.CS);
			Register(typeof(msgmodel.CSLoadLegionMsgInfo), "CSLoadLegionMsgInfo", 3372027417U, ProtoType.CS);
			Register(typeof(msgmodel.CSMemLeaveLegion), "CSMemLeaveLegion", 582423207U, ProtoType.CS);
			Register(typeof(msgmodel.CSReqJoinLegion), "CSReqJoinLegion", 2608102423U, ProtoType.CS);
			Register(typeof(msgmodel.CSReqLegionList), "CSReqLegionList", 2088410838U, ProtoType.CS);
			Register(typeof(msgmodel.CSSearchLegion), "CSSearchLegion", 345769405U, ProtoType.CS);
			Register(typeof(msgmodel.CSSendLegionMail), "CSSendLegionMail", 3101699795U, ProtoType.CS);
			Register(typeof(msgmodel.DSCAddLegionMem), "DSCAddLegionMem", 432606687U, ProtoType.DSC);
			AddDSCListener(new DSCAddLegionMemMessage{p_type = typeof(msgmodel.DSCAddLegionMem)});
			Register(typeof(msgmodel.DSCDeleteLegionMsgInfo), "DSCDeleteLegionMsgInfo", 392487125U, ProtoType.DSC);
			AddDSCListener(new DSCDeleteLegionMsgInfoMessage{p_type = typeof(msgmodel.DSCDeleteLegionMsgInfo)});
			Register(typeof(msgmodel.DSCDonation), "DSCDonation", 2095991658U, ProtoType.DSC);
			AddDSCListener(new DSCDonationMessage{p_type = typeof(msgmodel.DSCDonation)});
			Register(typeof(msgmodel.DSCEditLegionBase), "DSCEditLegionBase", 327375914U, ProtoType.DSC);
			AddDSCListener(new DSCEditLegionBaseMessage{p_type = typeof(msgmodel.DSCEditLegionBase)});
			Register(typeof(msgmodel.DSCLegionApplyList), "DSCLegionApplyList", 3502130074U, ProtoType.DSC);
			AddDSCListener(new DSCLegionApplyListMessage{p_type = typeof(msgmodel.DSCLegionApplyList)});
			Register(typeof(msgmodel.DSCLegionMemInfo), "DSCLegionMemInfo", 3544342312U, ProtoType.DSC);
			AddDSCListener(new DSCLegionMemInfoMessage{p_type = typeof(msgmodel.DSCLegionMemInfo)});
			Register(typeof(msgmodel.DSCLegionMsgInfo), "DSCLegionMsgInfo", 156216651U, ProtoType.DSC);
			AddDSCListener(new DSCLegionMsgInfoMessage{p_type = typeof(msgmodel.DSCLegionMsgInfo)});
			Register(typeof(msgmodel.DSCRemoveLegionMem), "DSCRemoveLegionMem", 2755868380U, ProtoType.DSC);
			AddDSCListener(new DSCRemoveLegionMemMessage{p_type = typeof(msgmodel.DSCRemoveLegionMem)});
			Register(typeof(msgmodel.DSCUpdateLegionMem), "DSCUpdateLegionMem", 246487073U, ProtoType.DSC);
			AddDSCListener(new DSCUpdateLegionMemMessage{p_type = typeof(msgmodel.DSCUpdateLegionMem)});
			Register(typeof(msgmodel.DSCUpdateLegionMsg), "DSCUpdateLegionMsg", 246484523U, ProtoType.DSC);
			AddDSCListener(new DSCUpdateLegionMsgMessage{p_type = typeof(msgmodel.DSCUpdateLegionMsg)});
			Register(typeof(msgmodel.SCCreateLegion), "SCCreateLegion", 1469618815U, ProtoType.SC);
			Register(typeof(msgmodel.SCEditLegionBase), "SCEditLegionBase", 3657276879U, ProtoType.SC);
			Register(typeof(msgmodel.SCLeaderDemotion), "SCLeaderDemotion", 1292615593U, ProtoType.SC);
			Register(typeof(msgmodel.SCLeaderPromotion), "SCLeaderPromotion", 783062998U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionDonateToPlayer), "SCLegionDonateToPlayer", 2667520107U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionInviteReply), "SCLegionInviteReply", 383720781U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionLeaderAgreeJoin), "SCLegionLeaderAgreeJoin", 4087613779U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionLeaderKickMem), "SCLegionLeaderKickMem", 728905161U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionMemInfo), "SCLegionMemInfo", 4094575887U, ProtoType.SC);
			Register(typeof(msgmodel.SCLegionReqDonation), "SCLegionReqDonation", 3485498207U, ProtoType.SC);
			Register(typeof(msgmodel.SCLoadLegionMsgInfo), "SCLoadLegionMsgInfo", 1169556774U, ProtoType.SC);
			Register(typeof(msgmodel.SCMemLeaveLegion), "SCMemLeaveLegion", 4284408218U, ProtoType.SC);
			Register(typeof(msgmodel.SCReqJoinLegion), "SCReqJoinLegion", 384914562U, ProtoType.SC);
			Register(typeof(msgmodel.SCReqLegionList), "SCReqLegionList", 4060067395U, ProtoType.SC);
			Register(typeof(msgmodel.SCSearchLegion), "SCSearchLegion", 601617832U, ProtoType.SC);
			Register(typeof(msgmodel.SCSendLegionMail), "SCSendLegionMail", 1695145454U, ProtoType.SC);
			Register(typeof(msgmodel.CSLoadPlayerData), "CSLoadPlayerData", 3204363222U, ProtoType.CS);
			Register(typeof(msgmodel.SCLoadPlayerData), "SCLoadPlayerData", 1662468331U, ProtoType.SC);
			Register(typeof(msgmodel.CSLogin), "CSLogin", 1908964423U, ProtoType.CS);
			Register(typeof(msgmodel.CSLoginVerify), "CSLoginVerify", 3716535916U, ProtoType.CS);
			Register(typeof(msgmodel.SCLogin), "SCLogin", 2081632036U, ProtoType.SC);
			Register(typeof(msgmodel.SCLoginVerify), "SCLoginVerify", 1746430586U, ProtoType.SC);
			Register(typeof(msgmodel.CSLoadMail), "CSLoadMail", 901215796U, ProtoType.CS);
			Register(typeof(msgmodel.CSMailDelet), "CSMailDelet", 390019066U, ProtoType.CS);
			Register(typeof(msgmodel.CSMailReceiveReward), "CSMailReceiveReward", 3094870239U, ProtoType.CS);
			Register(typeof(msgmodel.CSReadMail), "CSReadMail", 4140997239U, ProtoType.CS);
			Register(typeof(msgmodel.SCLoadMail), "SCLoadMail", 2404879U, ProtoType.SC);
			Register(typeof(msgmodel.SCMailDelet), "SCMailDelet", 1191971329U, ProtoType.SC);
			Register(typeof(msgmodel.SCMailReceiveReward), "SCMailReceiveReward", 893187040U, ProtoType.SC);
			Register(typeof(msgmodel.SCReadMail), "SCReadMail", 3275841100U, ProtoType.SC);
			Register(typeof(msgmodel.CSLoadPageBulletin), "CSLoadPageBulletin", 3772129667U, ProtoType.CS);
			Register(typeof(msgmodel.CSUpdateRecvBulletinTime), "CSUpdateRecvBulletinTime", 3680937267U, ProtoType.CS);
			Register(typeof(msgmodel.DSCPushNotice), "DSCPushNotice", 3283055279U, ProtoType.DSC);
			AddDSCListener(new DSCPushNoticeMessage{p_type = typeof(msgmodel.DSCPushNotice)});
			Register(typeof(msgmodel.CSChangePhiz), "CSChangePhiz", 3286016238U, ProtoType.CS);
			Register(typeof(msgmodel.SCChangePhiz), "SCChangePhiz", 2289496297U, ProtoType.SC);
			// CSPing (3914877860) is stored only in _protoTypes, while SCPing (3038251975) is also
			// stored in _canReceiveProtoTypes. So TryGetCanReciveProtoType succeeds for 3038251975
			// but logs and returns false for 3914877860.
			Register(typeof(msgmodel.CSPing), "CSPing", 3914877860U, ProtoType.CS);
			Register(typeof(msgmodel.SCPing), "SCPing", 3038251975U, ProtoType.SC);
			Register(typeof(msgmodel.CSChangeName), "CSChangeName", 3721766129U, ProtoType.CS);
			Register(typeof(msgmodel.CSEditInfo), "CSEditInfo", 3737809433U, ProtoType.CS);
			Register(typeof(msgmodel.CSPlayerExchangeGift), "CSPlayerExchangeGift", 2518562802U, ProtoType.CS);
			Register(typeof(msgmodel.CSPlayerSetFixedRocker), "CSPlayerSetFixedRocker", 3042089958U, ProtoType.CS);
			Register(typeof(msgmodel.CSSearchUser), "CSSearchUser", 944913655U, ProtoType.CS);
			Register(typeof(msgmodel.DSCPushServerTime), "DSCPushServerTime", 367722094U, ProtoType.DSC);
			AddDSCListener(new DSCPushServerTimeMessage{p_type = typeof(msgmodel.DSCPushServerTime)});
			Register(typeof(msgmodel.SCChangeName), "SCChangeName", 2524968182U, ProtoType.SC);
			Register(typeof(msgmodel.SCEditInfo), "SCEditInfo", 3948525090U, ProtoType.SC);
			Register(typeof(msgmodel.SCPlayerExchangeGift), "SCPlayerExchangeGift", 2245291727U, ProtoType.SC);
			Register(typeof(msgmodel.SCPlayerSetFixedRocker), "SCPlayerSetFixedRocker", 4241824105U, ProtoType.SC);
			Register(typeof(msgmodel.SCSearchUser), "SCSearchUser", 1945660656U, ProtoType.SC);
			Register(typeof(msgmodel.CSReqLegionRank), "CSReqLegionRank", 1651672009U, ProtoType.CS);
			Register(typeof(msgmodel.CSReqRank), "CSReqRank", 194938024U, ProtoType.CS);
			Register(typeof(msgmodel.SCReqLegionRank), "SCReqLegionRank", 4025985884U, ProtoType.SC);
			Register(typeof(msgmodel.SCReqRank), "SCReqRank", 2136516359U, ProtoType.SC);
			Register(typeof(msgmodel.CSReqPickUpRedBag), "CSReqPickUpRedBag", 2769410699U, ProtoType.CS);
			Register(typeof(msgmodel.CSShareReward), "CSShareReward", 1905562293U, ProtoType.CS);
			Register(typeof(msgmodel.CSShowReward), "CSShowReward", 3737763998U, ProtoType.CS);
			Register(typeof(msgmodel.DSCPushReward), "DSCPushReward", 806374544U, ProtoType.DSC);
			AddDSCListener(new DSCPushRewardMessage{p_type = typeof(msgmodel.DSCPushReward)});
			Register(typeof(msgmodel.SCReqPickUpRedBag), "SCReqPickUpRedBag", 1823746737U, ProtoType.SC);
			Register(typeof(msgmodel.SCShareReward), "SCShareReward", 3288936099U, ProtoType.SC);
			Register(typeof(msgmodel.SCShowReward), "SCShowReward", 2506330265U, ProtoType.SC);
			Register(typeof(msgmodel.CSBuy), "CSBuy", 3681575836U, ProtoType.CS);
			Register(typeof(msgmodel.CSBuyGolds), "CSBuyGolds", 825768643U, ProtoType.CS);
			Register(typeof(msgmodel.CSKanGuangGao), "CSKanGuangGao", 1160121129U, ProtoType.CS);
			Register(typeof(msgmodel.CSLadderGift), "CSLadderGift", 468285501U, ProtoType.CS);
			Register(typeof(msgmodel.CSOpenBox), "CSOpenBox", 4197573026U, ProtoType.CS);
			Register(typeof(msgmodel.CSOpenBoxlist), "CSOpenBoxlist", 2515598688U, ProtoType.CS);
			Register(typeof(msgmodel.CSUnLockBox), "CSUnLockBox", 4150420944U, ProtoType.CS);
			Register(typeof(msgmodel.DSCPlayerCharge), "DSCPlayerCharge", 35565968U, ProtoType.DSC);
			AddDSCListener(new DSCPlayerChargeMessage{p_type = typeof(msgmodel.DSCPlayerCharge)});
			Register(typeof(msgmodel.DSCStoreBoxes), "DSCStoreBoxes", 2949649090U, ProtoType.DSC);
			AddDSCListener(new DSCStoreBoxesMessage{p_type = typeof(msgmodel.DSCStoreBoxes)});
			Register(typeof(msgmodel.SCBuy), "SCBuy", 2271328492U, ProtoType.SC);
			Register(typeof(msgmodel.SCBuyGolds), "SCBuyGolds", 78380792U, ProtoType.SC);
			Register(typeof(msgmodel.SCKanGuangGao), "SCKanGuangGao", 4038833983U, ProtoType.SC);
			Register(typeof(msgmodel.SCOpenBox), "SCOpenBox", 2398601741U, ProtoType.SC);
			Register(typeof(msgmodel.SCOpenBoxlist), "SCOpenBoxlist", 544031094U, ProtoType.SC);
			Register(typeof(msgmodel.SCUnLockBox), "SCUnLockBox", 2807126059U, ProtoType.SC);
			Register(typeof(msgmodel.CSPickUpDay7Gifts), "CSPickUpDay7Gifts", 1046931011U, ProtoType.CS);
			Register(typeof(msgmodel.CSReceiveDailyTaskReward), "CSReceiveDailyTaskReward", 3818554543U, ProtoType.CS);
			Register(typeof(msgmodel.CSReceiveTaskReward), "CSReceiveTaskReward", 392042075U, ProtoType.CS);
			Register(typeof(msgmodel.DSCUpdateDay7Gifts), "DSCUpdateDay7Gifts", 2746766741U, ProtoType.DSC);
			AddDSCListener(new DSCUpdateDay7GiftsMessage{p_type = typeof(msgmodel.DSCUpdateDay7Gifts)});
			Register(typeof(msgmodel.SCPickUpDay7Gifts), "SCPickUpDay7Gifts", 4156757625U, ProtoType.SC);
			Register(typeof(msgmodel.SCReceiveDailyTaskReward), "SCReceiveDailyTaskReward", 256498310U, ProtoType.SC);
			Register(typeof(msgmodel.SCReceiveTaskReward), "SCReceiveTaskReward", 2585075044U, ProtoType.SC);
			Register(typeof(msgmodel.CSCreateTeam), "CSCreateTeam", 2188494209U, ProtoType.CS);
			Register(typeof(msgmodel.CSInviteJoinTeam), "CSInviteJoinTeam", 696165773U, ProtoType.CS);
			Register(typeof(msgmodel.CSInviteReply), "CSInviteReply", 4113717058U, ProtoType.CS);
			Register(typeof(msgmodel.CSLatelyFightPlayer), "CSLatelyFightPlayer", 2320329242U, ProtoType.CS);
			Register(typeof(msgmodel.CSLeaderKickMember), "CSLeaderKickMember", 1969985364U, ProtoType.CS);
			Register(typeof(msgmodel.CSMemLeaveTeam), "CSMemLeaveTeam", 2418761815U, ProtoType.CS);
			Register(typeof(msgmodel.CSNearbyPlayer), "CSNearbyPlayer", 1744056486U, ProtoType.CS);
			Register(typeof(msgmodel.CSTeamMemInfo), "CSTeamMemInfo", 263147979U, ProtoType.CS);
			Register(typeof(msgmodel.DSCFriendInviteJoinTeam), "DSCFriendInviteJoinTeam", 733708632U, ProtoType.DSC);
			AddDSCListener(new DSCFriendInviteJoinTeamMessage{p_type = typeof(msgmodel.DSCFriendInviteJoinTeam)});
			Register(typeof(msgmodel.DSCInviteJoinTeam), "DSCInviteJoinTeam", 1055496021U, ProtoType.DSC);
			AddDSCListener(new DSCInviteJoinTeamMessage{p_type = typeof(msgmodel.DSCInviteJoinTeam)});
			Register(typeof(msgmodel.DSCLatelyFightPlayer), "DSCLatelyFightPlayer", 846106352U, ProtoType.DSC);
			AddDSCListener(new DSCLatelyFightPlayerMessage{p_type = typeof(msgmodel.DSCLatelyFightPlayer)});
			Register(typeof(msgmodel.DSCLeaderKickMember), "DSCLeaderKickMember", 1534532006U, ProtoType.DSC);
			AddDSCListener(new DSCLeaderKickMemberMessage{p_type = typeof(msgmodel.DSCLeaderKickMember)});
			Register(typeof(msgmodel.DSCMemLeaveTeam), "DSCMemLeaveTeam", 2526752552U, ProtoType.DSC);
			AddDSCListener(new DSCMemLeaveTeamMessage{p_type = typeof(msgmodel.DSCMemLeaveTeam)});
			Register(typeof(msgmodel.DSCTeamMemInfo), "DSCTeamMemInfo", 382155183U, ProtoType.DSC);
			AddDSCListener(new DSCTeamMemInfoMessage{p_type = typeof(msgmodel.DSCTeamMemInfo)});
			Register(typeof(msgmodel.SCCreateTeam), "SCCreateTeam", 3386611078U, ProtoType.SC);
			Register(typeof(msgmodel.SCInviteReply), "SCInviteReply", 1085270868U, ProtoType.SC);
			Register(typeof(msgmodel.SCNearbyPlayer), "SCNearbyPlayer", 1353957555U, ProtoType.SC);
			// Registration order has no effect on lookups. It matters only because the first
			// duplicate key throws and stops Init, leaving the entries after it unregistered.
			Register(typeof(msgmodel.CSReqShutDownSocket), "CSReqShutDownSocket", 1546755959U, ProtoType.CS);
			Register(typeof(msgmodel.CSChangeSkin), "CSChangeSkin", 3235881210U, ProtoType.CS);
			Register(typeof(msgmodel.SCChangeSkin), "SCChangeSkin", 2339762429U, ProtoType.SC);
			Register(typeof(msgmodel.CSUpdateLanguage), "CSUpdateLanguage", 1055021491U, ProtoType.CS);
			Register(typeof(msgmodel.DSCPItemArray), "DSCPItemArray", 3322282050U, ProtoType.DSC);
			AddDSCListener(new DSCPItemArrayMessage{p_type = typeof(msgmodel.DSCPItemArray)});
			Register(typeof(msgmodel.DSCUserBase), "DSCUserBase", 3426950921U, ProtoType.DSC);
			AddDSCListener(new DSCUserBaseMessage{p_type = typeof(msgmodel.DSCUserBase)});
			// Last entry. After it returns, every SC and DSC id above can be found in both id
			// tables.
			Register(typeof(msgmodel.SCUpdateLanguage), "SCUpdateLanguage", 3809192590U, ProtoType.SC);
		}

		/// <summary>
		/// 注册消息
		/// </summary>
		/// <param name="type">消息类型</param>
		/// <param name="typeName">消息类型名称</param>
		/// <param name="msgId">消息Id</param>
		/// <param name="protoType">协议类型</param>
		public static void Register(Type type, string typeName, uint msgId, ProtoType protoType)
		{
			// Writes to the full table first. If msgId is already present, Add throws here, and
			// _canReceiveProtoTypes is left untouched for that call.
			_protoTypes.Add (msgId, protoType);
			// Only SC and DSC fall through to the second table. CS, and any other ProtoType value,
			// match no case and stay only in _protoTypes.
			switch (protoType) 
			{
				case ProtoType.SC:
				case ProtoType.DSC:
					// Uses the same msgId and protoType as the line above, keeping this table a
					// subset of _protoTypes with matching values.
					_canReceiveProtoTypes.Add(msgId, protoType);
					break;
			}
		}

		/// <summary>
		/// 增加一个服务器事件监听器
		/// </summary>
		/// <param name="listener">监听器实例</param>
		public static void AddDSCListener(DSCListener listener)
		{
			// Keys by the listener's own p_msgId. A duplicate id throws here, before the type map
			// is written.
			_msgId2dscListener.Add (listener.p_msgId, listener);
			// Keys by p_type. Two listeners for the same class make this Add throw, and the id map
			// keeps the entry just added above it. AddDSCListener reads neither id table, so it
			// does not require a prior Register call.
			_type2dscListener.Add (listener.p_type, listener);
		}

		/// <summary>
		/// 获取事件监听器
		/// </summary>
		/// <returns>是否找到监听器</returns>
		/// <param name="msgId">消息Id</param>
		/// <param name="listener">当返回值为true时，为找到的监听器，否则无意义</param>
		public static bool TryGetDSCListener(uint msgId, out DSCListener listener)
		{
			// On a hit the out value is the same instance that AddDSCListener stored. On a miss
			// TryGetValue sets listener to null.
			if(_msgId2dscListener.TryGetValue(msgId, out listener))
			{
				return true;
			}
			
			// A miss is logged as an error with the id in decimal, for example "DSCListener not
			// found, msgId = 717744950" if that listener had not been added. Callers must still
			// check the return value.
			Debug.LogError("DSCListener not found, msgId = " + msgId);
			// listener is null at this point, so it must not be used.
			return false;
		}
		
		/// <summary>
		/// 获取事件监听器
		/// </summary>
		/// <returns>是否找到监听器</returns>
		/// <param name="type">消息类型</param>
		/// <param name="listener">当返回值为true时，为找到的监听器，否则无意义</param>
		public static bool TryGetDSCListener(Type type, out DSCListener listener)
		{
			// Looks up by exact Type key, so a message class only matches its own registered
			// listener, not a base or derived class.
			if(_type2dscListener.TryGetValue(type, out listener))
			{
				return true;
			}
			
			// Logs the Type's string form. A null type never reaches here, because
			// Dictionary.TryGetValue throws ArgumentNullException on a null key.
			Debug.LogError("DSCListener not found, type = " + type);
			return false;
		}

		/// <summary>
		/// 获取协议类型
		/// </summary>
		/// <returns><c>true</c>, if proto type was found, <c>false</c> otherwise.</returns>
		/// <param name="msgId">Message identifier.</param>
		/// <param name="type">Type.</param>
		public static bool TryGetProtoType(uint msgId, out ProtoType type)
		{
			// Finds every registered id, CS ones included. On a miss the out value is the enum's
			// default, so it means nothing unless the method returns true.
			if(_protoTypes.TryGetValue(msgId, out type))return true;
			// Any id that Init never registered, or any lookup made before Init, ends here with an
			// error log.
			Debug.LogError("ProtoType not found, msgId = " + msgId);
			return false;
		}

		/// <summary>
		/// 获取可以接收的协议类型
		/// </summary>
		/// <returns><c>true</c>, if can recive proto type was found, <c>false</c> otherwise.</returns>
		/// <param name="msgId">Message identifier.</param>
		/// <param name="type">Type.</param>
		public static bool TryGetCanReciveProtoType(uint msgId, out ProtoType type)
		{
			// Checks only the SC and DSC subset. A registered CS id misses here even though
			// TryGetProtoType would find it.
			if(_canReceiveProtoTypes.TryGetValue(msgId, out type))return true;
			// Logs an error for every miss, CS ids included, and leaves type at its default value.
			Debug.LogError("CanReciveType not found, msgId = " + msgId);
			return false;
		}
	}
}

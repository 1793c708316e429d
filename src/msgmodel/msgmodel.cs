#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;

namespace msgmodel
{
/// <summary>
/// Zero is ET_Rank_Null, so a rank-type field that was never assigned holds ET_Rank_Null rather
/// than one of the eight real rankings at values 1 to 8.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"RankType")]
public enum RankType
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_Rank_Null", Value = 0)]
  ET_Rank_Null = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_LadderRank", Value = 1)]
  ET_LadderRank = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_LastSeasonRank", Value = 2)]
  ET_LastSeasonRank = 2,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_AccBatScoreRank", Value = 3)]
  ET_AccBatScoreRank = 3,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_DailyBatScoreRank", Value = 4)]
  ET_DailyBatScoreRank = 4,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_FriendLadderRank", Value = 5)]
  ET_FriendLadderRank = 5,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_ChickenScoreRank", Value = 6)]
  ET_ChickenScoreRank = 6,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ET_EatChickenRank", Value = 7)]
  ET_EatChickenRank = 7,
            
  /// <summary>
  /// ET_LegionRank is the highest member at 8; a number above it has no named member in this enum,
  /// though a cast will still produce it.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"ET_LegionRank", Value = 8)]
  ET_LegionRank = 8
}
    
/// <summary>
/// RT_NorthAmerica takes value 0, which is the default for any enum field. A message whose region
/// was never set therefore reads as RT_NorthAmerica, so code cannot tell "unset" from North America
/// by this value alone.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"RegionType")]
public enum RegionType
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"RT_NorthAmerica", Value = 0)]
  RT_NorthAmerica = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RT_Europe", Value = 1)]
  RT_Europe = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RT_SoutheastAsia", Value = 2)]
  RT_SoutheastAsia = 2
}

/// <summary>
/// Declares a single parameterless Reset for a type to implement. The interface has no proto
/// attributes, so it adds nothing to the serialized form of a message.
/// </summary>
public interface Resetable
{
    /// <summary>
    /// Takes nothing and returns nothing, so whatever state it restores must already live inside
    /// the implementing object.
    /// </summary>
    void Reset();
}

    
/// <summary>
/// success is 0, so a response whose code was never assigned reads as success. Codes 1 to 86 run
/// without gaps, and fail stands apart at 100, leaving 87 to 99 with no named member.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"ResponseCode")]
public enum ResponseCode
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"success", Value = 0)]
  success = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"version_err", Value = 1)]
  version_err = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"account_err", Value = 2)]
  account_err = 2,
            
  [global::ProtoBuf.ProtoEnum(Name = @"password_err", Value = 3)]
  password_err = 3,
            
  /// <summary>
  /// The proto Name matches the identifier letter for letter, so any lookup by text must use the
  /// spelling exactly as written here.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"verfiying", Value = 4)]
  verfiying = 4,
            
  [global::ProtoBuf.ProtoEnum(Name = @"server_full", Value = 5)]
  server_full = 5,
            
  [global::ProtoBuf.ProtoEnum(Name = @"server_busy", Value = 6)]
  server_busy = 6,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_online", Value = 7)]
  has_online = 7,
            
  [global::ProtoBuf.ProtoEnum(Name = @"verfiy_abnormal", Value = 8)]
  verfiy_abnormal = 8,
            
  [global::ProtoBuf.ProtoEnum(Name = @"fight_type_err", Value = 9)]
  fight_type_err = 9,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_matching", Value = 10)]
  has_matching = 10,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_phiz", Value = 11)]
  no_phiz = 11,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_skin", Value = 12)]
  no_skin = 12,
            
  [global::ProtoBuf.ProtoEnum(Name = @"buy_num_err", Value = 13)]
  buy_num_err = 13,
            
  [global::ProtoBuf.ProtoEnum(Name = @"buy_type_err", Value = 14)]
  buy_type_err = 14,
            
  [global::ProtoBuf.ProtoEnum(Name = @"item_id_err", Value = 15)]
  item_id_err = 15,
            
  [global::ProtoBuf.ProtoEnum(Name = @"buy_money_type_err", Value = 16)]
  buy_money_type_err = 16,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_gold", Value = 17)]
  not_enough_gold = 17,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_diamond", Value = 18)]
  not_enough_diamond = 18,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_cup", Value = 19)]
  not_enough_cup = 19,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_skin_chip", Value = 20)]
  no_skin_chip = 20,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_skin_chip", Value = 21)]
  not_enough_skin_chip = 21,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_phiz_chip", Value = 22)]
  no_phiz_chip = 22,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_phiz_chip", Value = 23)]
  not_enough_phiz_chip = 23,
            
  [global::ProtoBuf.ProtoEnum(Name = @"repeated_name", Value = 24)]
  repeated_name = 24,
            
  [global::ProtoBuf.ProtoEnum(Name = @"description_too_long", Value = 25)]
  description_too_long = 25,
            
  [global::ProtoBuf.ProtoEnum(Name = @"item_can_not_addup", Value = 26)]
  item_can_not_addup = 26,
            
  [global::ProtoBuf.ProtoEnum(Name = @"friend_guid_error", Value = 27)]
  friend_guid_error = 27,
            
  [global::ProtoBuf.ProtoEnum(Name = @"follow_guid_error", Value = 28)]
  follow_guid_error = 28,
            
  [global::ProtoBuf.ProtoEnum(Name = @"friend_data_error", Value = 29)]
  friend_data_error = 29,
            
  [global::ProtoBuf.ProtoEnum(Name = @"already_friend", Value = 30)]
  already_friend = 30,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_friend", Value = 31)]
  not_friend = 31,
            
  [global::ProtoBuf.ProtoEnum(Name = @"mail_empty", Value = 32)]
  mail_empty = 32,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_mail", Value = 33)]
  no_mail = 33,
            
  [global::ProtoBuf.ProtoEnum(Name = @"achieve_guid_error", Value = 34)]
  achieve_guid_error = 34,
            
  [global::ProtoBuf.ProtoEnum(Name = @"achieve_not_complete", Value = 35)]
  achieve_not_complete = 35,
            
  [global::ProtoBuf.ProtoEnum(Name = @"achieve_awardid_error", Value = 36)]
  achieve_awardid_error = 36,
            
  [global::ProtoBuf.ProtoEnum(Name = @"today_has_like", Value = 37)]
  today_has_like = 37,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_online", Value = 38)]
  not_online = 38,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_invite_self", Value = 39)]
  not_invite_self = 39,
            
  [global::ProtoBuf.ProtoEnum(Name = @"team_is_full", Value = 40)]
  team_is_full = 40,
            
  [global::ProtoBuf.ProtoEnum(Name = @"target_is_fighting", Value = 41)]
  target_is_fighting = 41,
            
  [global::ProtoBuf.ProtoEnum(Name = @"target_is_matching", Value = 42)]
  target_is_matching = 42,
            
  [global::ProtoBuf.ProtoEnum(Name = @"target_in_team", Value = 43)]
  target_in_team = 43,
            
  [global::ProtoBuf.ProtoEnum(Name = @"team_not_exist", Value = 44)]
  team_not_exist = 44,
            
  [global::ProtoBuf.ProtoEnum(Name = @"target_refuse", Value = 45)]
  target_refuse = 45,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_team_leader", Value = 46)]
  not_team_leader = 46,
            
  /// <summary>
  /// version_not_match has its own number, 47, separate from version_err at 1, so a check for one
  /// value does not catch the other.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"version_not_match", Value = 47)]
  version_not_match = 47,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_cannot_findplayer", Value = 48)]
  chat_cannot_findplayer = 48,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_not_online", Value = 49)]
  chat_not_online = 49,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_cannot_use_channel", Value = 50)]
  chat_cannot_use_channel = 50,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_money_not_enough", Value = 51)]
  chat_money_not_enough = 51,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_send_too_fast", Value = 52)]
  chat_send_too_fast = 52,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_send_data_error", Value = 53)]
  chat_send_data_error = 53,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_send_data_tolong", Value = 54)]
  chat_send_data_tolong = 54,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_ban", Value = 55)]
  chat_ban = 55,
            
  [global::ProtoBuf.ProtoEnum(Name = @"name_too_long", Value = 56)]
  name_too_long = 56,
            
  [global::ProtoBuf.ProtoEnum(Name = @"gift_code_err", Value = 57)]
  gift_code_err = 57,
            
  [global::ProtoBuf.ProtoEnum(Name = @"gift_code_used", Value = 58)]
  gift_code_used = 58,
            
  [global::ProtoBuf.ProtoEnum(Name = @"gift_code_use_one", Value = 59)]
  gift_code_use_one = 59,
            
  [global::ProtoBuf.ProtoEnum(Name = @"chat_ladderid_error", Value = 60)]
  chat_ladderid_error = 60,
            
  [global::ProtoBuf.ProtoEnum(Name = @"account_be_reject", Value = 61)]
  account_be_reject = 61,
            
  [global::ProtoBuf.ProtoEnum(Name = @"king_not_enough", Value = 62)]
  king_not_enough = 62,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_king_chip", Value = 63)]
  no_king_chip = 63,
            
  [global::ProtoBuf.ProtoEnum(Name = @"king_level_max", Value = 64)]
  king_level_max = 64,
            
  [global::ProtoBuf.ProtoEnum(Name = @"soldier_not_enough", Value = 65)]
  soldier_not_enough = 65,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_soldier_chip", Value = 66)]
  no_soldier_chip = 66,
            
  [global::ProtoBuf.ProtoEnum(Name = @"soldier_level_max", Value = 67)]
  soldier_level_max = 67,
            
  [global::ProtoBuf.ProtoEnum(Name = @"money_not_enough", Value = 68)]
  money_not_enough = 68,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_king", Value = 69)]
  has_king = 69,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_soldier", Value = 70)]
  has_soldier = 70,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_open_survival", Value = 71)]
  not_open_survival = 71,
            
  [global::ProtoBuf.ProtoEnum(Name = @"no_times_can_use", Value = 72)]
  no_times_can_use = 72,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_not_start_time", Value = 73)]
  has_not_start_time = 73,
            
  [global::ProtoBuf.ProtoEnum(Name = @"not_enough_red_bag", Value = 74)]
  not_enough_red_bag = 74,
            
  [global::ProtoBuf.ProtoEnum(Name = @"team_is_matching", Value = 75)]
  team_is_matching = 75,
            
  [global::ProtoBuf.ProtoEnum(Name = @"has_in_legion", Value = 76)]
  has_in_legion = 76,
            
  [global::ProtoBuf.ProtoEnum(Name = @"up_legion_max_limit", Value = 77)]
  up_legion_max_limit = 77,
            
  [global::ProtoBuf.ProtoEnum(Name = @"legion_name_repeat", Value = 78)]
  legion_name_repeat = 78,
            
  [global::ProtoBuf.ProtoEnum(Name = @"legion_not_exist", Value = 79)]
  legion_not_exist = 79,
            
  [global::ProtoBuf.ProtoEnum(Name = @"legion_refuse_join", Value = 80)]
  legion_refuse_join = 80,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ladder_ineligible", Value = 81)]
  ladder_ineligible = 81,
            
  [global::ProtoBuf.ProtoEnum(Name = @"wait_legion_review", Value = 82)]
  wait_legion_review = 82,
            
  [global::ProtoBuf.ProtoEnum(Name = @"mem_no_power", Value = 83)]
  mem_no_power = 83,
            
  [global::ProtoBuf.ProtoEnum(Name = @"req_time_not_arrive", Value = 84)]
  req_time_not_arrive = 84,
            
  [global::ProtoBuf.ProtoEnum(Name = @"daily_donation_max", Value = 85)]
  daily_donation_max = 85,
            
  /// <summary>
  /// donation_enough at 86 is the last of the contiguous codes; a code added at 87 would still not
  /// collide with fail at 100.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"donation_enough", Value = 86)]
  donation_enough = 86,
            
  /// <summary>
  /// fail's value of 100 is well above every other code, so a range test such as "code between 1
  /// and 86" excludes it.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"fail", Value = 100)]
  fail = 100
}
    
/// <summary>
/// The first four members share numbers with ShoppingType: Gold 0, Diamond 1, Cup 2 and Item 3 line
/// up in both enums, and the two part ways from 4 onward.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"RewardType")]
public enum RewardType
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardGold", Value = 0)]
  RewardGold = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardDiamond", Value = 1)]
  RewardDiamond = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardCup", Value = 2)]
  RewardCup = 2,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardItem", Value = 3)]
  RewardItem = 3,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardBox", Value = 4)]
  RewardBox = 4,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardFullBox", Value = 5)]
  RewardFullBox = 5,
            
  [global::ProtoBuf.ProtoEnum(Name = @"RewardFullGold", Value = 6)]
  RewardFullGold = 6,
            
  /// <summary>
  /// RewardEmpty is 7, not 0, so a reward type that was never set reads as RewardGold rather than
  /// RewardEmpty.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"RewardEmpty", Value = 7)]
  RewardEmpty = 7
}
    
/// <summary>
/// Values 0 to 3 mirror the first four RewardType members by both name suffix and number.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"ShoppingType")]
public enum ShoppingType
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"ShoppingGold", Value = 0)]
  ShoppingGold = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ShoppingDiamond", Value = 1)]
  ShoppingDiamond = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ShoppingCup", Value = 2)]
  ShoppingCup = 2,
            
  [global::ProtoBuf.ProtoEnum(Name = @"ShoppingItem", Value = 3)]
  ShoppingItem = 3,
            
  /// <summary>
  /// ShoppingAssemble takes 4, the number RewardType gives RewardBox, so a plain numeric cast from
  /// RewardType to ShoppingType turns RewardBox into ShoppingAssemble, and RewardFullBox (5)
  /// becomes a ShoppingType value with no name.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"ShoppingAssemble", Value = 4)]
  ShoppingAssemble = 4
}

/// <summary>
/// TeamGroup_None at 0 is the default, so a player with no assigned group needs no explicit value;
/// groups 1 to 4 are the only other named members.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"TeamGroup")]
public enum TeamGroup
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"TeamGroup_None", Value = 0)]
  TeamGroup_None = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"TeamGroup_1", Value = 1)]
  TeamGroup_1 = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"TeamGroup_2", Value = 2)]
  TeamGroup_2 = 2,
            
  [global::ProtoBuf.ProtoEnum(Name = @"TeamGroup_3", Value = 3)]
  TeamGroup_3 = 3,
            
  [global::ProtoBuf.ProtoEnum(Name = @"TeamGroup_4", Value = 4)]
  TeamGroup_4 = 4
}

/// <summary>
/// Exposes only getters and no setters, so code that holds a TeamlistInfo can read an entry's name,
/// header, sex, ladder id, player guid and online status but cannot change them through this
/// interface.
/// </summary>
public interface TeamlistInfo
{
    string GetName();
    string GetHeader();
    /// <summary>
    /// Returns an int rather than an enum, so this interface does not limit which numbers count as
    /// valid.
    /// </summary>
    int GetSex();
    /// <summary>
    /// Also returned as a plain int; nothing here ties it to the RankType values.
    /// </summary>
    int GetLadderId();
    /// <summary>
    /// Returns a 64-bit unsigned id; copying it into a signed long would make any value above
    /// 9,223,372,036,854,775,807 negative.
    /// </summary>
    ulong GetPlayerguid();
    OnlineStat GetOnlinestat();
}

    
/// <summary>
/// NOSDK is 0 and so is the value of any field of this type that was never set; the other three
/// members hold values 1, 2 and 3.
/// </summary>
[global::ProtoBuf.ProtoContract(Name = @"VerfiyType")]
public enum VerfiyType
{
            
  [global::ProtoBuf.ProtoEnum(Name = @"NOSDK", Value = 0)]
  NOSDK = 0,
            
  [global::ProtoBuf.ProtoEnum(Name = @"Cymevel_Haiwai", Value = 1)]
  Cymevel_Haiwai = 1,
            
  [global::ProtoBuf.ProtoEnum(Name = @"Cymevel_Guonei", Value = 2)]
  Cymevel_Guonei = 2,
            
  /// <summary>
  /// Cymevel_Guonei_WXQQ is the highest member at 3, one above Cymevel_Guonei, from which it
  /// differs only by its suffix.
  /// </summary>
  [global::ProtoBuf.ProtoEnum(Name = @"Cymevel_Guonei_WXQQ", Value = 3)]
  Cymevel_Guonei_WXQQ = 3
}

}
#endregion

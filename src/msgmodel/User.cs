// 玩家数据（SCLoadPlayerData.user_data、DSCUserBase.user）及其物品集合的协议类；UserProfile 包装 User
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
	/// <summary>
	/// These are the values carried in User.playerState. offline is 0, so an unset state reads as
	/// offline.
	/// </summary>
	[ProtoContract(Name=@"OnlineStat")]
	public enum OnlineStat { offline = 0, online = 1, leave = 2, formTeam = 3, matching = 4, fighting = 5 }

	[ProtoContract(Name=@"GMLanguageType")]
	public enum GMLanguageType { Chinese = 0, English = 1, Chinese_zh_tw = 2, Russian = 3, Chinese_zh_cn = Chinese }

	/// <summary>
	/// Each entry of User.day7Gifts holds one of these states. CanNotGet is 0, so it is the default
	/// for any entry.
	/// </summary>
	[ProtoContract(Name=@"Day7GiftState")]
	public enum Day7GiftState { Day7GiftState_CanNotGet = 0, Day7GiftState_CanGet = 1, Day7GiftState_HasGet = 2 }

	[System.Serializable, ProtoContract(Name=@"User")]
	public class User : Extensible
	{
		/// <summary>
		/// Plain scalar members like this one are omitted by protobuf-net when they hold 0, so a
		/// receiver cannot tell 0 from absent.
		/// </summary>
		[ProtoMember(1, Name=@"player_guid")] public ulong player_guid { get; set; }
		[ProtoMember(2, Name=@"name")] public string name { get; set; }
		[ProtoMember(3, Name=@"header")] public string header { get; set; }
		[ProtoMember(4, Name=@"sex")] public int sex { get; set; }
		[ProtoMember(5, Name=@"country")] public int country { get; set; }
		[ProtoMember(6, Name=@"description")] public string description { get; set; }
		[ProtoMember(7, Name=@"lang")] public GMLanguageType lang { get; set; }
		[ProtoMember(8, Name=@"player_lv")] public int player_lv { get; set; }
		/// <summary>
		/// gold uses a nullable backing field, where null means never set. For example, a new User
		/// reads gold as 0 and writes no field 9, and once gold = 0 is assigned it still reads 0
		/// but field 9 is now written.
		/// </summary>
		private int? _gold;
		[ProtoMember(9, Name=@"gold")]
		public int gold { get { return _gold ?? default(int); } set { _gold = value; } }
		/// <summary>
		/// goldSpecified is the only way for outside code to tell an explicit 0 from a value that
		/// was never set.
		/// </summary>
		public bool goldSpecified { get { return _gold != null; } }
		/// <summary>
		/// protobuf-net calls this ShouldSerialize method by name and skips the member while it
		/// returns false.
		/// </summary>
		private bool ShouldSerializegold() { return _gold != null; }
		/// <summary>
		/// diamond, cup and ladderId repeat gold's optional pattern exactly, including a Specified
		/// property for each.
		/// </summary>
		private int? _diamond;
		[ProtoMember(10, Name=@"diamond")]
		public int diamond { get { return _diamond ?? default(int); } set { _diamond = value; } }
		public bool diamondSpecified { get { return _diamond != null; } }
		private bool ShouldSerializediamond() { return _diamond != null; }
		private int? _cup;
		[ProtoMember(11, Name=@"cup")]
		public int cup { get { return _cup ?? default(int); } set { _cup = value; } }
		public bool cupSpecified { get { return _cup != null; } }
		private bool ShouldSerializecup() { return _cup != null; }
		private int? _ladderId;
		[ProtoMember(12, Name=@"ladderId")]
		public int ladderId { get { return _ladderId ?? default(int); } set { _ladderId = value; } }
		public bool ladderIdSpecified { get { return _ladderId != null; } }
		private bool ShouldSerializeladderId() { return _ladderId != null; }
		/// <summary>
		/// ladderLv is a plain int, unlike its optional neighbours, so a value of 0 is not written
		/// at all.
		/// </summary>
		[ProtoMember(13, Name=@"ladderLv")] public int ladderLv { get; set; }
		/// <summary>
		/// ladderStar is optional like gold, but it has no ladderStarSpecified property. Outside
		/// code sees only the value, which is 0 when unset.
		/// </summary>
		private int? _ladderStar;
		[ProtoMember(14, Name=@"ladderStar")]
		public int ladderStar { get { return _ladderStar ?? default(int); } set { _ladderStar = value; } }
		private bool ShouldSerializeladderStar() { return _ladderStar != null; }
		[ProtoMember(15, Name=@"ladderHighestId")] public int ladderHighestId { get; set; }
		[ProtoMember(16, Name=@"ladderHighestStar")] public int ladderHighestStar { get; set; }
		[ProtoMember(17, Name=@"pvpTimes")] public int pvpTimes { get; set; }
		[ProtoMember(18, Name=@"pvpChampions")] public int pvpChampions { get; set; }
		[ProtoMember(19, Name=@"pvpWins")] public int pvpWins { get; set; }
		[ProtoMember(20, Name=@"pvpKilledSs")] public int pvpKilledSs { get; set; }
		[ProtoMember(21, Name=@"pvpKilledUsers")] public int pvpKilledUsers { get; set; }
		[ProtoMember(22, Name=@"pvpDeadTimes")] public int pvpDeadTimes { get; set; }
		[ProtoMember(23, Name=@"maxPvpStraightNum")] public int maxPvpStraightNum { get; set; }
		[ProtoMember(24, Name=@"maxPvpPoints")] public int maxPvpPoints { get; set; }
		[ProtoMember(25, Name=@"pvpAccPoints")] public int pvpAccPoints { get; set; }
		[ProtoMember(26, Name=@"curPvpStraightNum")] public int curPvpStraightNum { get; set; }
		[ProtoMember(27, Name=@"maxPvpKilledUsers")] public int maxPvpKilledUsers { get; set; }
		[ProtoMember(28, Name=@"usualSoldierId")] public int usualSoldierId { get; set; }
		[ProtoMember(29, Name=@"skinId")] public int skinId { get; set; }
		[ProtoMember(30, Name=@"phizId")] public int phizId { get; set; }
		[ProtoMember(31, Name=@"kingId")] public int kingId { get; set; }
		[ProtoMember(32, Name=@"seasonIndex")] public int seasonIndex { get; set; }
		/// <summary>
		/// fansNum, followsNum, likesNum, teamUid and curRedBagCount follow the same pattern as
		/// ladderStar. Each has a nullable field and a ShouldSerialize method but no Specified
		/// property.
		/// </summary>
		private int? _fansNum;
		[ProtoMember(33, Name=@"fansNum")]
		public int fansNum { get { return _fansNum ?? default(int); } set { _fansNum = value; } }
		private bool ShouldSerializefansNum() { return _fansNum != null; }
		private int? _followsNum;
		[ProtoMember(34, Name=@"followsNum")]
		public int followsNum { get { return _followsNum ?? default(int); } set { _followsNum = value; } }
		private bool ShouldSerializefollowsNum() { return _followsNum != null; }
		private int? _likesNum;
		[ProtoMember(35, Name=@"likesNum")]
		public int likesNum { get { return _likesNum ?? default(int); } set { _likesNum = value; } }
		private bool ShouldSerializelikesNum() { return _likesNum != null; }
		/// <summary>
		/// teamUid is the one optional ulong here. Its getter turns an unset value into 0UL.
		/// </summary>
		private ulong? _teamUid;
		[ProtoMember(36, Name=@"teamUid")]
		public ulong teamUid { get { return _teamUid ?? default(ulong); } set { _teamUid = value; } }
		private bool ShouldSerializeteamUid() { return _teamUid != null; }
		[ProtoMember(37, Name=@"lbs")] public long lbs { get; set; }
		[ProtoMember(38, Name=@"fiveKill")] public int fiveKill { get; set; }
		[ProtoMember(39, Name=@"legendary")] public int legendary { get; set; }
		[ProtoMember(40, Name=@"recvBulletinTime")] public int recvBulletinTime { get; set; }
		[ProtoMember(41, Name=@"changeName")] public int changeName { get; set; }
		[ProtoMember(42, Name=@"guideVar")] public int guideVar { get; set; }
		[ProtoMember(43, Name=@"survivalModeTimes")] public int survivalModeTimes { get; set; }
		[ProtoMember(44, Name=@"eatChickenTimes")] public int eatChickenTimes { get; set; }
		[ProtoMember(45, Name=@"curChickenScore")] public int curChickenScore { get; set; }
		[ProtoMember(46, Name=@"maxChickenScore")] public int maxChickenScore { get; set; }
		/// <summary>
		/// playerState is an optional enum that reads as offline when unset. playerStateSpecified
		/// separates an explicit offline from no value at all.
		/// </summary>
		private OnlineStat? _playerState;
		[ProtoMember(47, Name=@"playerState")]
		public OnlineStat playerState { get { return _playerState ?? default(OnlineStat); } set { _playerState = value; } }
		public bool playerStateSpecified { get { return _playerState != null; } }
		private bool ShouldSerializeplayerState() { return _playerState != null; }
		[ProtoMember(48, Name=@"CurBatConfigIndex")] public int CurBatConfigIndex { get; set; }
		private int? _curRedBagCount;
		[ProtoMember(49, Name=@"curRedBagCount")]
		public int curRedBagCount { get { return _curRedBagCount ?? default(int); } set { _curRedBagCount = value; } }
		private bool ShouldSerializecurRedBagCount() { return _curRedBagCount != null; }
		[ProtoMember(50, Name=@"curRemainCount")] public int curRemainCount { get; set; }
		[ProtoMember(51, Name=@"nextStartTime")] public int nextStartTime { get; set; }
		/// <summary>
		/// sSurvivalBatConfig has no initializer, so when the field is absent it keeps
		/// SurvivalBatConfig's default value.
		/// </summary>
		[ProtoMember(52, Name=@"sSurvivalBatConfig")] public SurvivalBatConfig sSurvivalBatConfig { get; set; }
		[ProtoMember(53, Name=@"freeStoreBoxTime")] public int freeStoreBoxTime { get; set; }
		/// <summary>
		/// Bool members read false when absent, and protobuf-net does not write a false value.
		/// </summary>
		[ProtoMember(54, Name=@"hasCharged")] public bool hasCharged { get; set; }
		[ProtoMember(55, Name=@"bFixedRocker")] public bool bFixedRocker { get; set; }
		[ProtoMember(56, Name=@"ladderGift_id")] public int ladderGift_id { get; set; }
		[ProtoMember(57, Name=@"ladderGift_activetime")] public int ladderGift_activetime { get; set; }
		[ProtoMember(58, Name=@"ladderGift_state")] public int ladderGift_state { get; set; }
		[ProtoMember(59, Name=@"weekDonation")] public int weekDonation { get; set; }
		[ProtoMember(60, Name=@"dailyDonation")] public int dailyDonation { get; set; }
		[ProtoMember(61, Name=@"resetDonateTime")] public int resetDonateTime { get; set; }
		[ProtoMember(62, Name=@"nextReqDonateTime")] public int nextReqDonateTime { get; set; }
		[ProtoMember(63, Name=@"freebillingtime")] public int freebillingtime { get; set; }
		[ProtoMember(64, Name=@"freebillingnums")] public int freebillingnums { get; set; }
		[ProtoMember(65, Name=@"ljOpenTime")] public int ljOpenTime { get; set; }
		[ProtoMember(66, Name=@"ljOpenNums")] public int ljOpenNums { get; set; }
		[ProtoMember(67, Name=@"ljOpenMoney")] public int ljOpenMoney { get; set; }
		/// <summary>
		/// String members without an initializer stay null, not empty, when the field is absent.
		/// Callers should test with IsNullOrEmpty.
		/// </summary>
		[ProtoMember(68, Name=@"legion_name")] public string legion_name { get; set; }
		[ProtoMember(69, Name=@"legion_badge")] public string legion_badge { get; set; }
		/// <summary>
		/// From here on, every collection is get-only and starts empty, so none is ever null.
		/// Decoding into an existing User adds to these lists instead of replacing them, and a list
		/// with no entries sends no field.
		/// </summary>
		[ProtoMember(70, Name=@"day7Gifts")] public List<Day7GiftState> day7Gifts { get; } = new List<Day7GiftState>();
		[ProtoMember(71, Name=@"phizs")] public List<Phiz> phizs { get; } = new List<Phiz>();
		[ProtoMember(72, Name=@"unitSkins")] public List<UnitSkin> unitSkins { get; } = new List<UnitSkin>();
		[ProtoMember(73, Name=@"items")] public List<Item> items { get; } = new List<Item>();
		/// <summary>
		/// Within the msgmodel namespace, Task resolves to the class below. Code that also imports
		/// System.Threading.Tasks must qualify the name.
		/// </summary>
		[ProtoMember(74, Name=@"tasks")] public List<Task> tasks { get; } = new List<Task>();
		[ProtoMember(75, Name=@"seasons")] public List<HistorySeason> seasons { get; } = new List<HistorySeason>();
		[ProtoMember(76, Name=@"friends")] public List<Friend> friends { get; } = new List<Friend>();
		[ProtoMember(77, Name=@"mails")] public List<Mail> mails { get; } = new List<Mail>();
		[ProtoMember(78, Name=@"kings")] public List<King> kings { get; } = new List<King>();
		[ProtoMember(79, Name=@"dailytasks")] public List<DailyTaskData> dailytasks { get; } = new List<DailyTaskData>();
		[ProtoMember(80, Name=@"soldiers")] public List<Soldier> soldiers { get; } = new List<Soldier>();
		[ProtoMember(81, Name=@"fightPlayer")] public List<LatelyFightPlayer> fightPlayer { get; } = new List<LatelyFightPlayer>();
		[ProtoMember(82, Name=@"openboxs")] public List<BoxOpen> openboxs { get; } = new List<BoxOpen>();
		[ProtoMember(83, Name=@"config")] public List<BatConfig> config { get; } = new List<BatConfig>();
	}

	/// <summary>
	/// Item, King, Soldier and Task all carry uid and itemId as fields 1 and 2, and they differ
	/// only in field 3.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"Item")]
	public class Item : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"itemId")] public int itemId { get; set; }
		[ProtoMember(3, Name=@"num")] public int num { get; set; }
	}

	/// <summary>
	/// King and Soldier have identical fields and tags, but they are separate contracts and cannot
	/// stand in for each other in the lists.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"King")]
	public class King : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"itemId")] public int itemId { get; set; }
		[ProtoMember(3, Name=@"level")] public int level { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"Soldier")]
	public class Soldier : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"itemId")] public int itemId { get; set; }
		[ProtoMember(3, Name=@"level")] public int level { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"Task")]
	public class Task : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"itemId")] public int itemId { get; set; }
		[ProtoMember(3, Name=@"stat")] public TaskStat stat { get; set; }
		/// <summary>
		/// Active is 0, so a task whose stat was never set reads as active.
		/// </summary>
		[ProtoContract(Name=@"TaskStat")]
		public enum TaskStat { Active = 0, Complete = 1, ReceiveReward = 2 }
	}

	/// <summary>任务与每日任务（DailyTaskData）共同的基类</summary>
	public abstract class TaskOrDaily
	{
		/// <summary>
		/// GetStat reports state on the Task.TaskStat scale. Every subclass, daily tasks included,
		/// shares the Active, Complete and ReceiveReward values.
		/// </summary>
		public abstract Task.TaskStat GetStat();
		public abstract int GetValue();
	}

	/// <summary>
	/// HistorySeason keeps the same ladderId and ladderStar pair that User holds for the current
	/// season, tagged by uid.
	/// </summary>
	[System.Serializable, ProtoContract(Name=@"HistorySeason")]
	public class HistorySeason : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"ladderId")] public int ladderId { get; set; }
		[ProtoMember(3, Name=@"ladderStar")] public int ladderStar { get; set; }
	}

	[System.Serializable, ProtoContract(Name=@"BoxOpen")]
	public class BoxOpen : Extensible
	{
		[ProtoMember(1, Name=@"uid")] public ulong uid { get; set; }
		[ProtoMember(2, Name=@"itemId")] public int itemId { get; set; }
		/// <summary>
		/// boxState is a plain int. Its values correspond to obneto.game.BoxState (idle 0, locked
		/// 1, opening 2) and need an explicit cast.
		/// </summary>
		[ProtoMember(3, Name=@"boxState")] public int boxState { get; set; }
		/// <summary>
		/// openTime is an int whose unit is not stated here, and it reads as 0 when absent.
		/// </summary>
		[ProtoMember(4, Name=@"openTime")] public int openTime { get; set; }
	}
}

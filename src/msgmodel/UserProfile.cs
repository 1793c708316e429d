/*
 * Keeps a client-side copy of one player's profile: a wrapped User message plus, for each of its
 * thirteen lists, a dictionary from uid to the same element objects. Scalar properties read and
 * write straight through to the wrapped User. InitPMap builds every uid map from the lists. After
 * that, the UpdateP*, UpdatePItem, AddPItem and DeletPItem methods change a list and its map
 * together, so later uid lookups find the same objects. UpdatePItem and AddPItem pick the element
 * type by comparing a numeric tag with CRC32 values computed from type-name strings, then
 * deserialize protobuf bytes into that type. Separate caches keyed by itemId are built lazily for
 * skins, kings, soldiers and items, and stay as built until ClearItemid2Pitem drops them. The
 * class also holds team, legion and chat-queue state beside the User data.
 */
using msgmodel;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using System.IO;
using System;
using obneto.game;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace msgmodel
{
	/// <summary>
	/// One instance wraps one User; InitPMap must run after construction or after the user setter
	/// before any GetP*Item lookup, because the constructor leaves every uid map empty.
	/// </summary>
	public class UserProfile{

		/// <summary>
		/// The single source of truth for profile data; every pass-through property and list getter
		/// dereferences it on each call.
		/// </summary>
		private User _user;

		/// <summary>
		/// Each map mirrors one User list by element uid and stores values as object, so the typed
		/// GetP*Item methods cast them back to the element type.
		/// </summary>
		private Dictionary<UInt64, object> _itemPhizs;
		private Dictionary<UInt64, object> _itemUnitSkins;
		private Dictionary<UInt64, object> _itemItems;
		private Dictionary<UInt64, object> _itemTasks;
		private Dictionary<UInt64, object> _itemSeasons;
		private Dictionary<UInt64, object> _itemFriends;
		private Dictionary<UInt64, object> _itemMails;
		private Dictionary<UInt64, object> _itemKings;
		private Dictionary<UInt64, object> _itemDailytasks;
		private Dictionary<UInt64, object> _itemSoldiers;
		private Dictionary<UInt64, object> _itemFightPlayer;
		private Dictionary<UInt64, object> _itemOpenboxs;
		private Dictionary<UInt64, object> _itemConfig;
		/// <summary>
		/// Type tags matched against the type argument of UpdatePItem, DeletPItem, AddPItem and
		/// ClearItemid2Pitem; each one is set once in the static constructor and is the same for
		/// every instance.
		/// </summary>
		public static UInt32 Phizs_Type;
		public static UInt32 UnitSkins_Type;
		public static UInt32 Items_Type;
		public static UInt32 Tasks_Type;
		public static UInt32 Seasons_Type;
		public static UInt32 Friends_Type;
		public static UInt32 Mails_Type;
		public static UInt32 Kings_Type;
		public static UInt32 Dailytasks_Type;
		public static UInt32 Soldiers_Type;
		public static UInt32 FightPlayer_Type;
		public static UInt32 Openboxs_Type;
		public static UInt32 Config_Type;

        /// <summary>
        /// Filled by SetLegionData; legionMemSelf keeps its previous value when the new member list
        /// has no entry with this player's guid.
        /// </summary>
        public LegionBaseData legionBase;
        public List<LegionMemInfo> legionMems;
        public LegionMemInfo legionMemSelf;

        /// <summary>
        /// Lazy lookups keyed by itemId rather than uid; null means not yet built (or dropped by
        /// ClearItemid2Pitem), and the next GetP*byItemid call rebuilds it from the current User
        /// list.
        /// </summary>
        private Dictionary<int, Soldier> _itemid2PSoldier;
        private Dictionary<int, King> _itemid2PKing;
        private Dictionary<int, Item> _itemid2PItem;
        private Dictionary<int, UnitSkin> _itemid2PUnitskin;

        /// <summary>
        /// Each tag is the CRC32 of a type-name string, so a message that carries the same checksum
        /// selects the matching list and element type in the dispatch methods.
        /// </summary>
        static UserProfile()
        {
            Phizs_Type = Crc32.GetCRC32("Phiz");
            UnitSkins_Type = Crc32.GetCRC32("UnitSkin");
            Items_Type = Crc32.GetCRC32("Item");
            Tasks_Type = Crc32.GetCRC32("Task");
            Seasons_Type = Crc32.GetCRC32("HistorySeason");
            Friends_Type = Crc32.GetCRC32("Friend");
            Mails_Type = Crc32.GetCRC32("Mail");
            Kings_Type = Crc32.GetCRC32("King");
            Dailytasks_Type = Crc32.GetCRC32("DailyTaskData");
            Soldiers_Type = Crc32.GetCRC32("Soldier");
            FightPlayer_Type = Crc32.GetCRC32("LatelyFightPlayer");
            Openboxs_Type = Crc32.GetCRC32("BoxOpen");
            Config_Type = Crc32.GetCRC32("BatConfig");
        }

		/// <summary>
		/// Plain FIFO queues of chat entries; no method in this class reads, trims or clears them.
		/// </summary>
		public Queue<ChatContent> Broadcast = new Queue<ChatContent>(); //广播
        public Queue<ChatContent> AllMessage = new Queue<ChatContent>(); //大厅
        public Queue<ChatContent> TeamMessage = new Queue<ChatContent>();//作战

		/// <summary>
		/// Only allocates empty uid maps; they stay empty until InitPMap copies the User lists into
		/// them.
		/// </summary>
		public UserProfile(User user){
            _user = user;
			_itemPhizs = new Dictionary<UInt64, object>();
			_itemUnitSkins = new Dictionary<UInt64, object>();
			_itemItems = new Dictionary<UInt64, object>();
			_itemTasks = new Dictionary<UInt64, object>();
			_itemSeasons = new Dictionary<UInt64, object>();
			_itemFriends = new Dictionary<UInt64, object>();
			_itemMails = new Dictionary<UInt64, object>();
			_itemKings = new Dictionary<UInt64, object>();
			_itemDailytasks = new Dictionary<UInt64, object>();
			_itemSoldiers = new Dictionary<UInt64, object>();
			_itemFightPlayer = new Dictionary<UInt64, object>();
			_itemOpenboxs = new Dictionary<UInt64, object>();
			_itemConfig = new Dictionary<UInt64, object>();

		}

		/// <summary>
		/// Rebuilds every uid map from the matching User list, clearing first so a second call does
		/// not hit duplicate keys left from an earlier build. Uids within one list must be
		/// distinct, because Dictionary.Add throws on a repeated key. An empty list leaves its map
		/// empty. The map values are the list's own objects, so a change to an element is seen
		/// through both.
		/// </summary>
		public void InitPMap(){

			this._itemPhizs.Clear();
			for(Int16 i = 0;i<_user.phizs.Count;i++) 
			{
				Phiz item = _user.phizs[i];
				_itemPhizs.Add(item.uid,item);
			}

			this._itemUnitSkins.Clear();
			for(Int16 i = 0;i<_user.unitSkins.Count;i++) 
			{
				UnitSkin item = _user.unitSkins[i];
				_itemUnitSkins.Add(item.uid,item);
			}

			this._itemItems.Clear();
			for(Int16 i = 0;i<_user.items.Count;i++) 
			{
				Item item = _user.items[i];
				_itemItems.Add(item.uid,item);
			}

			this._itemTasks.Clear();
			for(Int16 i = 0;i<_user.tasks.Count;i++) 
			{
				Task item = _user.tasks[i];
				_itemTasks.Add(item.uid,item);
			}

			this._itemSeasons.Clear();
			for(Int16 i = 0;i<_user.seasons.Count;i++) 
			{
				HistorySeason item = _user.seasons[i];
				_itemSeasons.Add(item.uid,item);
			}

			this._itemFriends.Clear();
			for(Int16 i = 0;i<_user.friends.Count;i++) 
			{
				Friend item = _user.friends[i];
				_itemFriends.Add(item.uid,item);
			}

			this._itemMails.Clear();
			for(Int16 i = 0;i<_user.mails.Count;i++) 
			{
				Mail item = _user.mails[i];
				_itemMails.Add(item.uid,item);
			}

			this._itemKings.Clear();
			for(Int16 i = 0;i<_user.kings.Count;i++) 
			{
				King item = _user.kings[i];
				_itemKings.Add(item.uid,item);
			}

			this._itemDailytasks.Clear();
			for(Int16 i = 0;i<_user.dailytasks.Count;i++) 
			{
				DailyTaskData item = _user.dailytasks[i];
				_itemDailytasks.Add(item.uid,item);
			}

			this._itemSoldiers.Clear();
			for(Int16 i = 0;i<_user.soldiers.Count;i++) 
			{
				Soldier item = _user.soldiers[i];
				_itemSoldiers.Add(item.uid,item);
			}

			this._itemFightPlayer.Clear();
			for(Int16 i = 0;i<_user.fightPlayer.Count;i++) 
			{
				LatelyFightPlayer item = _user.fightPlayer[i];
				_itemFightPlayer.Add(item.uid,item);
			}

			this._itemOpenboxs.Clear();
			for(Int16 i = 0;i<_user.openboxs.Count;i++) 
			{
				BoxOpen item = _user.openboxs[i];
				_itemOpenboxs.Add(item.uid,item);
			}

			this._itemConfig.Clear();
			for(Int16 i = 0;i<_user.config.Count;i++) 
			{
				BatConfig item = _user.config[i];
				_itemConfig.Add(item.uid,item);
			}

			
		}

		/// <summary>
		/// Setting a new User does not touch the uid maps or the itemId caches, so InitPMap (and
		/// ClearItemid2Pitem for the cached types) is needed before lookups see the new data.
		/// </summary>
		public User user{
			get{ return _user;}
			set{_user=value;}
		}

		/// <summary>
		/// This and the following scalar properties hold no state of their own; each get and set
		/// goes to the current _user field of the same name.
		/// </summary>
		public ulong player_guid{
			get{return _user.player_guid;}
			set{_user.player_guid = value;}
		}
		public string name{
			get{return _user.name;}
			set{_user.name = value;}
		}
		public int gold{
			get{return _user.gold;}
			set{
				_user.gold = value;
			}
		}
		public int diamond{
			get{return _user.diamond;}
			set{
				_user.diamond = value;
			}
		}
		public int cup{
			get{return _user.cup;}
			set{_user.cup = value;}
		}
		public int ladderId{
			get{return _user.ladderId;}
			set{_user.ladderId = value;}
		}
		public int ladderLv{
			get{return _user.ladderLv;}
			set{_user.ladderLv = value;}
		}
		public int ladderStar{
			get{return _user.ladderStar;}
			set{_user.ladderStar = value;}
		}
		public int ladderHighestId{
			get{return _user.ladderHighestId;}
			set{_user.ladderHighestId = value;}
		}
		public int ladderHighestStar{
			get{return _user.ladderHighestStar;}
			set{_user.ladderHighestStar = value;}
		}
		public int pvpTimes{
			get{return _user.pvpTimes;}
			set{_user.pvpTimes = value;}
		}
		public int pvpChampions{
			get{return _user.pvpChampions;}
			set{_user.pvpChampions = value;}
		}
		public int pvpWins{
			get{return _user.pvpWins;}
			set{_user.pvpWins = value;}
		}
		public int pvpKilledSs{
			get{return _user.pvpKilledSs;}
			set{_user.pvpKilledSs = value;}
		}
		public int pvpKilledUsers{
			get{return _user.pvpKilledUsers;}
			set{_user.pvpKilledUsers = value;}
		}
		public int pvpDeadTimes{
			get{return _user.pvpDeadTimes;}
			set{_user.pvpDeadTimes = value;}
		}
		public int maxPvpStraightNum{
			get{return _user.maxPvpStraightNum;}
			set{_user.maxPvpStraightNum = value;}
		}
		public int maxPvpPoints{
			get{return _user.maxPvpPoints;}
			set{_user.maxPvpPoints = value;}
		}
		public int pvpAccPoints{
			get{return _user.pvpAccPoints;}
			set{_user.pvpAccPoints = value;}
		}
		public int curPvpStraightNum{
			get{return _user.curPvpStraightNum;}
			set{_user.curPvpStraightNum = value;}
		}
		public int usualSoldierId{
			get{return _user.usualSoldierId;}
			set{_user.usualSoldierId = value;}
		}
		public int skinId{
			get{return _user.skinId;}
			set{_user.skinId = value;}
		}
		public int phizId{
			get{return _user.phizId;}
			set{_user.phizId = value;}
		}
		public int seasonIndex{
			get{return _user.seasonIndex;}
			set{_user.seasonIndex = value;}
		}
		public int fansNum{
			get{return _user.fansNum;}
			set{_user.fansNum = value;}
		}
		public int followsNum{
			get{return _user.followsNum;}
			set{_user.followsNum = value;}
		}
		public int sex{
			get{return _user.sex;}
			set{_user.sex = value;}
		}
		public int likesNum{
			get{return _user.likesNum;}
			set{_user.likesNum = value;}
		}
		public string description{
			get{return _user.description;}
			set{_user.description = value;}
		}
		public string header{
			get{return _user.header;}
			set{_user.header = value;}
		}
		public ulong teamUid{
			get{return _user.teamUid;}
			set{_user.teamUid = value;}
		}
		public long lbs{
			get{return _user.lbs;}
			set{_user.lbs = value;}
		}
		public GMLanguageType lang{
			get{return _user.lang;}
			set{_user.lang = value;}
		}
		public int fiveKill{
			get{return _user.fiveKill;}
			set{_user.fiveKill = value;}
		}
		public int legendary{
			get{return _user.legendary;}
			set{_user.legendary = value;}
		}
		public int recvBulletinTime{
			get{return _user.recvBulletinTime;}
			set{_user.recvBulletinTime = value;}
		}
		public int changeName{
			get{return _user.changeName;}
			set{_user.changeName = value;}
		}
		public int guideVar{
			get{return _user.guideVar;}
			set{_user.guideVar = value;}
		}
		public int kingId{
			get{return _user.kingId;}
			set{_user.kingId = value;}
		}
		public int maxPvpKilledUsers{
			get{return _user.maxPvpKilledUsers;}
			set{_user.maxPvpKilledUsers = value;}
		}

		public int survivalModeTimes{
			get{return _user.survivalModeTimes;}
			set{_user.survivalModeTimes = value;}
		}

		public int eatChickenTimes{
			get{return _user.eatChickenTimes;}
			set{_user.eatChickenTimes = value;}
		}

		public int curChickenScore{
			get{return _user.curChickenScore;}
			set{_user.curChickenScore = value;}
		}

		public int maxChickenScore{
			get{return _user.maxChickenScore;}
			set{_user.maxChickenScore = value;}
		}
        public OnlineStat playerState
        {
            get { return _user.playerState; }
            set { _user.playerState = value; }
        }
		public int CurBatConfigIndex { get { return _user.CurBatConfigIndex; } set { _user.CurBatConfigIndex = value; } }
        public int curRedBagCount { get { return _user.curRedBagCount; } set { _user.curRedBagCount = value; } }
        public int curRemainCount { get { return _user.curRemainCount; } set { _user.curRemainCount = value; } }

        public int nextStartTime { get { return _user.nextStartTime; } set { _user.nextStartTime = value; } }
        public SurvivalBatConfig sSurvivalBatConfig { get { return _user.sSurvivalBatConfig; } set { _user.sSurvivalBatConfig = value; } }
        public int freeStoreBoxTime { get { return _user.freeStoreBoxTime; } set { _user.freeStoreBoxTime = value; } }
        public bool hasCharged { get { return _user.hasCharged; } set { _user.hasCharged = value; } }
        public bool bFixedRocker { get { return _user.bFixedRocker; } set { _user.bFixedRocker = value; } }

        public int ladderGift_id { get { return _user.ladderGift_id; } set { _user.ladderGift_id = value; } }
        public int ladderGift_activetime { get { return _user.ladderGift_activetime; } set { _user.ladderGift_activetime = value; } }
        public int ladderGift_state { get { return _user.ladderGift_state; } set { _user.ladderGift_state = value; } }

        public int weekDonation { get { return _user.weekDonation; } set { _user.weekDonation = value; } }
        public int dailyDonation { get { return _user.dailyDonation; } set { _user.dailyDonation = value; } }
        public int resetDonateTime { get { return _user.resetDonateTime; } set { _user.resetDonateTime = value; } }
        public int nextReqDonateTime { get { return _user.nextReqDonateTime; } set { _user.nextReqDonateTime = value; } }
        public int country { get { return _user.country; } set { _user.country = value; } }
        public int freebillingtime { get { return _user.freebillingtime; } set { _user.freebillingtime = value; } }
        public int freebillingnums { get { return _user.freebillingnums; } set { _user.freebillingnums = value; } }
        public int ljOpenTime { get { return _user.ljOpenTime; } set { _user.ljOpenTime = value; } }
        public int ljOpenNums { get { return _user.ljOpenNums; } set { _user.ljOpenNums = value; } }
        public int ljOpenMoney { get { return _user.ljOpenMoney; } set { _user.ljOpenMoney = value; } }
        public string legion_name { get { return _user.legion_name; } set { _user.legion_name = value; } }
        public string legion_badge { get { return _user.legion_badge; } set { _user.legion_badge = value; } }
        public int player_lv { get { return _user.player_lv; } set { _user.player_lv = value; } }

        /// <summary>
        /// Read-only access to the User's own list, so callers can still change its contents in
        /// place.
        /// </summary>
        public List<Day7GiftState> day7Gifts { get { return _user.day7Gifts; } }



		/// <summary>
		/// These getters hand out the User's live lists; adding or removing through them directly
		/// skips the uid maps, which then no longer match until InitPMap runs again.
		/// </summary>
		public List<Phiz> phizs{
			get{return _user.phizs;}
		}
		public List<UnitSkin> unitSkins{
			get{return _user.unitSkins;}
		}
		public List<Item> items{
			get{return _user.items;}
		}
		public List<Task> tasks{
			get{return _user.tasks;}
		}
		public List<HistorySeason> seasons{
			get{return _user.seasons;}
		}
		public List<Friend> friends{
			get{return _user.friends;}
		}
		public List<Mail> mails{
			get{return _user.mails;}
		}
		public List<King> kings{
			get{return _user.kings;}
		}
		public List<DailyTaskData> dailytasks{
			get{return _user.dailytasks;}
		}
		public List<Soldier> soldiers{
			get{return _user.soldiers;}
		}
		public List<LatelyFightPlayer> fightPlayer{
			get{return _user.fightPlayer;}
		}
		public List<BoxOpen> openboxs{
			get{return _user.openboxs;}
		}
		public List<BatConfig> config{
			get{return _user.config;}
		}
		/// <summary>
		/// Returns null when the uid is not in the map, including when InitPMap has not run yet.
		/// </summary>
		public Phiz GetPPhizsItem(UInt64 key){
			if(_itemPhizs.ContainsKey(key)){
				return (Phiz)_itemPhizs[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern as GetPPhizsItem, for unit skins.
		/// </summary>
		public UnitSkin GetPUnitSkinsItem(UInt64 key){
			if(_itemUnitSkins.ContainsKey(key)){
				return (UnitSkin)_itemUnitSkins[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for items keyed by uid; use GetPItembyItemid for lookup by itemId.
		/// </summary>
		public Item GetPItemsItem(UInt64 key){
			if(_itemItems.ContainsKey(key)){
				return (Item)_itemItems[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for tasks.
		/// </summary>
		public Task GetPTasksItem(UInt64 key){
			if(_itemTasks.ContainsKey(key)){
				return (Task)_itemTasks[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for history seasons.
		/// </summary>
		public HistorySeason GetPSeasonsItem(UInt64 key){
			if(_itemSeasons.ContainsKey(key)){
				return (HistorySeason)_itemSeasons[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for friends.
		/// </summary>
		public Friend GetPFriendsItem(UInt64 key){
			if(_itemFriends.ContainsKey(key)){
				return (Friend)_itemFriends[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for mails.
		/// </summary>
		public Mail GetPMailsItem(UInt64 key){
			if(_itemMails.ContainsKey(key)){
				return (Mail)_itemMails[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for kings keyed by uid.
		/// </summary>
		public King GetPKingsItem(UInt64 key){
			if(_itemKings.ContainsKey(key)){
				return (King)_itemKings[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for daily task data.
		/// </summary>
		public DailyTaskData GetPDailytasksItem(UInt64 key){
			if(_itemDailytasks.ContainsKey(key)){
				return (DailyTaskData)_itemDailytasks[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for soldiers keyed by uid.
		/// </summary>
		public Soldier GetPSoldiersItem(UInt64 key){
			if(_itemSoldiers.ContainsKey(key)){
				return (Soldier)_itemSoldiers[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for recent fight players held in user.fightPlayer.
		/// </summary>
		public LatelyFightPlayer GetPFightPlayerItem(UInt64 key){
			if(_itemFightPlayer.ContainsKey(key)){
				return (LatelyFightPlayer)_itemFightPlayer[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for box-open records.
		/// </summary>
		public BoxOpen GetPOpenboxsItem(UInt64 key){
			if(_itemOpenboxs.ContainsKey(key)){
				return (BoxOpen)_itemOpenboxs[key];
			}else{
				return null;
			}
		}
		/// <summary>
		/// Same lookup pattern, for battle configs.
		/// </summary>
		public BatConfig GetPConfigItem(UInt64 key){
			if(_itemConfig.ContainsKey(key)){
				return (BatConfig)_itemConfig[key];
			}else{
				return null;
			}
		}

        /// <summary>
        /// Upserts by uid. When the map already knows the uid, the list is scanned for the first
        /// element with that uid and that slot is overwritten, keeping list order. Otherwise the
        /// value is appended. Example: uid 5 sits at index 2, so index 2 is replaced and the map
        /// entry is swapped; uid 9 is unknown, so it is appended and mapped.
        /// </summary>
        public void UpdatePPhizs(Phiz value)
        {
            bool replaced = false;
            // The map is checked first so a new uid skips the linear scan; if the map has the uid
            // but the list does not, replaced stays false and the value is appended.
            if(_itemPhizs.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.phizs.Count;i++){
					Phiz item = user.phizs[i];
					if(item.uid == value.uid){
						user.phizs[i] = value;
						replaced = true;
						break;
					}
				}
			}
            // The map entry is written in both cases, so after the call the uid resolves to the
            // new object.
            _itemPhizs[value.uid] = value;
            if(!replaced)
                user.phizs.Add(value);
        }

        /// <summary>
        /// Same upsert as UpdatePPhizs, on unitSkins and its uid map; the itemId skin cache is not
        /// changed here.
        /// </summary>
        public void UpdatePUnitSkins(UnitSkin value)
        {
            bool replaced = false;
            if(_itemUnitSkins.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.unitSkins.Count;i++){
					UnitSkin item = user.unitSkins[i];
					if(item.uid == value.uid){
						user.unitSkins[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemUnitSkins[value.uid] = value;
            if(!replaced)
                user.unitSkins.Add(value);
        }

        /// <summary>
        /// Same upsert, on items; the itemId item cache still holds the old object until
        /// ClearItemid2Pitem runs.
        /// </summary>
        public void UpdatePItems(Item value)
        {
            bool replaced = false;
            if(_itemItems.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.items.Count;i++){
					Item item = user.items[i];
					if(item.uid == value.uid){
						user.items[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemItems[value.uid] = value;
            if(!replaced)
                user.items.Add(value);
        }

        /// <summary>
        /// Same upsert, on tasks.
        /// </summary>
        public void UpdatePTasks(Task value)
        {
            bool replaced = false;
            if(_itemTasks.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.tasks.Count;i++){
					Task item = user.tasks[i];
					if(item.uid == value.uid){
						user.tasks[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemTasks[value.uid] = value;
            if(!replaced)
                user.tasks.Add(value);
        }

        /// <summary>
        /// Same upsert, on history seasons.
        /// </summary>
        public void UpdatePSeasons(HistorySeason value)
        {
            bool replaced = false;
            if(_itemSeasons.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.seasons.Count;i++){
					HistorySeason item = user.seasons[i];
					if(item.uid == value.uid){
						user.seasons[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemSeasons[value.uid] = value;
            if(!replaced)
                user.seasons.Add(value);
        }

        /// <summary>
        /// Same upsert, on friends.
        /// </summary>
        public void UpdatePFriends(Friend value)
        {
            bool replaced = false;
            if(_itemFriends.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.friends.Count;i++){
					Friend item = user.friends[i];
					if(item.uid == value.uid){
						user.friends[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemFriends[value.uid] = value;
            if(!replaced)
                user.friends.Add(value);
        }

        /// <summary>
        /// Same upsert, on mails.
        /// </summary>
        public void UpdatePMails(Mail value)
        {
            bool replaced = false;
            if(_itemMails.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.mails.Count;i++){
					Mail item = user.mails[i];
					if(item.uid == value.uid){
						user.mails[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemMails[value.uid] = value;
            if(!replaced)
                user.mails.Add(value);
        }

        /// <summary>
        /// Same upsert, on kings; the itemId king cache is left as it was.
        /// </summary>
        public void UpdatePKings(King value)
        {
            bool replaced = false;
            if(_itemKings.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.kings.Count;i++){
					King item = user.kings[i];
					if(item.uid == value.uid){
						user.kings[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemKings[value.uid] = value;
            if(!replaced)
                user.kings.Add(value);
        }

        /// <summary>
        /// Same upsert, on daily task data.
        /// </summary>
        public void UpdatePDailytasks(DailyTaskData value)
        {
            bool replaced = false;
            if(_itemDailytasks.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.dailytasks.Count;i++){
					DailyTaskData item = user.dailytasks[i];
					if(item.uid == value.uid){
						user.dailytasks[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemDailytasks[value.uid] = value;
            if(!replaced)
                user.dailytasks.Add(value);
        }

        /// <summary>
        /// Same upsert, on soldiers; the itemId soldier cache is left as it was.
        /// </summary>
        public void UpdatePSoldiers(Soldier value)
        {
            bool replaced = false;
            if(_itemSoldiers.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.soldiers.Count;i++){
					Soldier item = user.soldiers[i];
					if(item.uid == value.uid){
						user.soldiers[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemSoldiers[value.uid] = value;
            if(!replaced)
                user.soldiers.Add(value);
        }

        /// <summary>
        /// Same upsert, on user.fightPlayer, not the separate latelyFightPlayer list.
        /// </summary>
        public void UpdatePFightPlayer(LatelyFightPlayer value)
        {
            bool replaced = false;
            if(_itemFightPlayer.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.fightPlayer.Count;i++){
					LatelyFightPlayer item = user.fightPlayer[i];
					if(item.uid == value.uid){
						user.fightPlayer[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemFightPlayer[value.uid] = value;
            if(!replaced)
                user.fightPlayer.Add(value);
        }

        /// <summary>
        /// Same upsert, on box-open records.
        /// </summary>
        public void UpdatePOpenboxs(BoxOpen value)
        {
            bool replaced = false;
            if(_itemOpenboxs.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.openboxs.Count;i++){
					BoxOpen item = user.openboxs[i];
					if(item.uid == value.uid){
						user.openboxs[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemOpenboxs[value.uid] = value;
            if(!replaced)
                user.openboxs.Add(value);
        }

        /// <summary>
        /// Same upsert, on battle configs.
        /// </summary>
        public void UpdatePConfig(BatConfig value)
        {
            bool replaced = false;
            if(_itemConfig.ContainsKey(value.uid))
			{
				for(int i = 0;i<user.config.Count;i++){
					BatConfig item = user.config[i];
					if(item.uid == value.uid){
						user.config[i] = value;
						replaced = true;
						break;
					}
				}
			}
            _itemConfig[value.uid] = value;
            if(!replaced)
                user.config.Add(value);
        }

        /// <summary>
        /// Upserts one element from protobuf bytes, picking the list and element type by the type
        /// tag; an unknown tag does nothing. The slot is found by IndexOf on the object the map
        /// currently holds for key, so the new object takes its place; with no map entry, or an
        /// object no longer in the list, it is appended. The map is keyed by the key argument, not
        /// by the deserialized uid.
        /// </summary>
        public void UpdatePItem(UInt32 type, UInt64 key, byte[] bytes)
        {
            object v = null;
			if(type == Phizs_Type){
				// -1 means append; it changes only when the old object is still in the list.
				int index = -1;
				if(_itemPhizs.ContainsKey(key)){
					_itemPhizs.TryGetValue(key,out v);
					if(v != null){
						index = user.phizs.IndexOf((Phiz)v);
					}
				}

				// Deserialization comes after the index lookup, so a failure while reading the
				// bytes leaves both list and map as they were.
				MemoryStream tempStream = new MemoryStream(bytes);
				Phiz item = Serializer.Deserialize<Phiz>(tempStream);
				if(index >= 0){
					user.phizs[index] = item;	
				}else{
					user.phizs.Add(item);	
				}
				this._itemPhizs[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == UnitSkins_Type){
				// Same steps as the phiz branch, for UnitSkin.
				int index = -1;
				if(_itemUnitSkins.ContainsKey(key)){
					_itemUnitSkins.TryGetValue(key,out v);
					if(v != null){
						index = user.unitSkins.IndexOf((UnitSkin)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				UnitSkin item = Serializer.Deserialize<UnitSkin>(tempStream);
				if(index >= 0){
					user.unitSkins[index] = item;	
				}else{
					user.unitSkins.Add(item);	
				}
				this._itemUnitSkins[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Items_Type){
				// Same steps, for Item.
				int index = -1;
				if(_itemItems.ContainsKey(key)){
					_itemItems.TryGetValue(key,out v);
					if(v != null){
						index = user.items.IndexOf((Item)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				Item item = Serializer.Deserialize<Item>(tempStream);
				if(index >= 0){
					user.items[index] = item;	
				}else{
					user.items.Add(item);	
				}
				this._itemItems[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Tasks_Type){
				// Same steps, for Task.
				int index = -1;
				if(_itemTasks.ContainsKey(key)){
					_itemTasks.TryGetValue(key,out v);
					if(v != null){
						index = user.tasks.IndexOf((Task)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				Task item = Serializer.Deserialize<Task>(tempStream);
				if(index >= 0){
					user.tasks[index] = item;	
				}else{
					user.tasks.Add(item);	
				}
				this._itemTasks[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Seasons_Type){
				// Same steps, for HistorySeason.
				int index = -1;
				if(_itemSeasons.ContainsKey(key)){
					_itemSeasons.TryGetValue(key,out v);
					if(v != null){
						index = user.seasons.IndexOf((HistorySeason)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				HistorySeason item = Serializer.Deserialize<HistorySeason>(tempStream);
				if(index >= 0){
					user.seasons[index] = item;	
				}else{
					user.seasons.Add(item);	
				}
				this._itemSeasons[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Friends_Type){
				// Same steps, for Friend.
				int index = -1;
				if(_itemFriends.ContainsKey(key)){
					_itemFriends.TryGetValue(key,out v);
					if(v != null){
						index = user.friends.IndexOf((Friend)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				Friend item = Serializer.Deserialize<Friend>(tempStream);
				if(index >= 0){
					user.friends[index] = item;	
				}else{
					user.friends.Add(item);	
				}
				this._itemFriends[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Mails_Type){
				// Same steps, for Mail.
				int index = -1;
				if(_itemMails.ContainsKey(key)){
					_itemMails.TryGetValue(key,out v);
					if(v != null){
						index = user.mails.IndexOf((Mail)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				Mail item = Serializer.Deserialize<Mail>(tempStream);
				if(index >= 0){
					user.mails[index] = item;	
				}else{
					user.mails.Add(item);	
				}
				this._itemMails[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Kings_Type){
				// Same steps, for King.
				int index = -1;
				if(_itemKings.ContainsKey(key)){
					_itemKings.TryGetValue(key,out v);
					if(v != null){
						index = user.kings.IndexOf((King)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				King item = Serializer.Deserialize<King>(tempStream);
				if(index >= 0){
					user.kings[index] = item;	
				}else{
					user.kings.Add(item);	
				}
				this._itemKings[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Dailytasks_Type){
				// Same steps, for DailyTaskData.
				int index = -1;
				if(_itemDailytasks.ContainsKey(key)){
					_itemDailytasks.TryGetValue(key,out v);
					if(v != null){
						index = user.dailytasks.IndexOf((DailyTaskData)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				DailyTaskData item = Serializer.Deserialize<DailyTaskData>(tempStream);
				if(index >= 0){
					user.dailytasks[index] = item;	
				}else{
					user.dailytasks.Add(item);	
				}
				this._itemDailytasks[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Soldiers_Type){
				// Same steps, for Soldier.
				int index = -1;
				if(_itemSoldiers.ContainsKey(key)){
					_itemSoldiers.TryGetValue(key,out v);
					if(v != null){
						index = user.soldiers.IndexOf((Soldier)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				Soldier item = Serializer.Deserialize<Soldier>(tempStream);
				if(index >= 0){
					user.soldiers[index] = item;	
				}else{
					user.soldiers.Add(item);	
				}
				this._itemSoldiers[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == FightPlayer_Type){
				// Same steps, for LatelyFightPlayer in user.fightPlayer.
				int index = -1;
				if(_itemFightPlayer.ContainsKey(key)){
					_itemFightPlayer.TryGetValue(key,out v);
					if(v != null){
						index = user.fightPlayer.IndexOf((LatelyFightPlayer)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				LatelyFightPlayer item = Serializer.Deserialize<LatelyFightPlayer>(tempStream);
				if(index >= 0){
					user.fightPlayer[index] = item;	
				}else{
					user.fightPlayer.Add(item);	
				}
				this._itemFightPlayer[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Openboxs_Type){
				// Same steps, for BoxOpen.
				int index = -1;
				if(_itemOpenboxs.ContainsKey(key)){
					_itemOpenboxs.TryGetValue(key,out v);
					if(v != null){
						index = user.openboxs.IndexOf((BoxOpen)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				BoxOpen item = Serializer.Deserialize<BoxOpen>(tempStream);
				if(index >= 0){
					user.openboxs[index] = item;	
				}else{
					user.openboxs.Add(item);	
				}
				this._itemOpenboxs[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}else if(type == Config_Type){
				// Same steps, for BatConfig.
				int index = -1;
				if(_itemConfig.ContainsKey(key)){
					_itemConfig.TryGetValue(key,out v);
					if(v != null){
						index = user.config.IndexOf((BatConfig)v);
					}
				}

				MemoryStream tempStream = new MemoryStream(bytes);
				BatConfig item = Serializer.Deserialize<BatConfig>(tempStream);
				if(index >= 0){
					user.config[index] = item;	
				}else{
					user.config.Add(item);	
				}
				this._itemConfig[key] = item;
				tempStream.Dispose();
				tempStream.Close();
			}


        }

        /// <summary>
        /// Removes the element mapped to key from both its list and its map and returns true. It
        /// returns false for an unknown tag, a key not in the map, or a key mapped to null; only
        /// the null case logs an error. The list removal uses the stored object, so it takes out
        /// that entry and not another element with the same uid.
        /// </summary>
        public bool DeletPItem(UInt32 type, UInt64 key)
        {
            object v = null;
			if(type == Phizs_Type){
			    if(_itemPhizs.ContainsKey(key)){
					_itemPhizs.TryGetValue(key,out v);
					if(v != null){
						user.phizs.Remove((Phiz)v);
						_itemPhizs.Remove(key);
						return true;
					}else{
						Debug.LogError("player Phiz key=" + key + " not exist");   
					}
				}
			}else if(type == UnitSkins_Type){
			    if(_itemUnitSkins.ContainsKey(key)){
					_itemUnitSkins.TryGetValue(key,out v);
					if(v != null){
						user.unitSkins.Remove((UnitSkin)v);
						_itemUnitSkins.Remove(key);
						return true;
					}else{
						Debug.LogError("player UnitSkin key=" + key + " not exist");   
					}
				}
			}else if(type == Items_Type){
			    if(_itemItems.ContainsKey(key)){
					_itemItems.TryGetValue(key,out v);
					if(v != null){
						user.items.Remove((Item)v);
						_itemItems.Remove(key);
						return true;
					}else{
						Debug.LogError("player Item key=" + key + " not exist");   
					}
				}
			}else if(type == Tasks_Type){
			    if(_itemTasks.ContainsKey(key)){
					_itemTasks.TryGetValue(key,out v);
					if(v != null){
						user.tasks.Remove((Task)v);
						_itemTasks.Remove(key);
						return true;
					}else{
						Debug.LogError("player Task key=" + key + " not exist");   
					}
				}
			}else if(type == Seasons_Type){
			    if(_itemSeasons.ContainsKey(key)){
					_itemSeasons.TryGetValue(key,out v);
					if(v != null){
						user.seasons.Remove((HistorySeason)v);
						_itemSeasons.Remove(key);
						return true;
					}else{
						Debug.LogError("player HistorySeason key=" + key + " not exist");   
					}
				}
			}else if(type == Friends_Type){
			    if(_itemFriends.ContainsKey(key)){
					_itemFriends.TryGetValue(key,out v);
					if(v != null){
						user.friends.Remove((Friend)v);
						_itemFriends.Remove(key);
						return true;
					}else{
						Debug.LogError("player Friend key=" + key + " not exist");   
					}
				}
			}else if(type == Mails_Type){
			    if(_itemMails.ContainsKey(key)){
					_itemMails.TryGetValue(key,out v);
					if(v != null){
						user.mails.Remove((Mail)v);
						_itemMails.Remove(key);
						return true;
					}else{
						Debug.LogError("player Mail key=" + key + " not exist");   
					}
				}
			}else if(type == Kings_Type){
			    if(_itemKings.ContainsKey(key)){
					_itemKings.TryGetValue(key,out v);
					if(v != null){
						user.kings.Remove((King)v);
						_itemKings.Remove(key);
						return true;
					}else{
						Debug.LogError("player King key=" + key + " not exist");   
					}
				}
			}else if(type == Dailytasks_Type){
			    if(_itemDailytasks.ContainsKey(key)){
					_itemDailytasks.TryGetValue(key,out v);
					if(v != null){
						user.dailytasks.Remove((DailyTaskData)v);
						_itemDailytasks.Remove(key);
						return true;
					}else{
						Debug.LogError("player DailyTaskData key=" + key + " not exist");   
					}
				}
			}else if(type == Soldiers_Type){
			    if(_itemSoldiers.ContainsKey(key)){
					_itemSoldiers.TryGetValue(key,out v);
					if(v != null){
						user.soldiers.Remove((Soldier)v);
						_itemSoldiers.Remove(key);
						return true;
					}else{
						Debug.LogError("player Soldier key=" + key + " not exist");   
					}
				}
			}else if(type == FightPlayer_Type){
			    if(_itemFightPlayer.ContainsKey(key)){
					_itemFightPlayer.TryGetValue(key,out v);
					if(v != null){
						user.fightPlayer.Remove((LatelyFightPlayer)v);
						_itemFightPlayer.Remove(key);
						return true;
					}else{
						Debug.LogError("player LatelyFightPlayer key=" + key + " not exist");   
					}
				}
			}else if(type == Openboxs_Type){
			    if(_itemOpenboxs.ContainsKey(key)){
					_itemOpenboxs.TryGetValue(key,out v);
					if(v != null){
						user.openboxs.Remove((BoxOpen)v);
						_itemOpenboxs.Remove(key);
						return true;
					}else{
						Debug.LogError("player BoxOpen key=" + key + " not exist");   
					}
				}
			}else if(type == Config_Type){
			    if(_itemConfig.ContainsKey(key)){
					_itemConfig.TryGetValue(key,out v);
					if(v != null){
						user.config.Remove((BatConfig)v);
						_itemConfig.Remove(key);
						return true;
					}else{
						Debug.LogError("player BatConfig key=" + key + " not exist");   
					}
				}
			}

			// Reached by every path that did not remove anything.
			return false;
        }

        /// <summary>
        /// Insert-only counterpart of UpdatePItem: the bytes are deserialized first and the
        /// element's own uid becomes the key. If that uid is already mapped, nothing changes and
        /// false is returned, so a repeated add cannot put a second copy in the list. An unknown
        /// tag also returns false.
        /// </summary>
        public bool AddPItem(UInt32 type, byte[] bytes)
        {
			if(type == Phizs_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Phiz item = Serializer.Deserialize<Phiz>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				// Unlike UpdatePItem, the key comes from the payload, so the map and the element's
				// uid agree.
				UInt64 key = item.uid;
				if(!_itemPhizs.ContainsKey(key))
				{
					_itemPhizs.Add(key,item);
				    user.phizs.Add(item);
					return true;
				}						
			}else if(type == UnitSkins_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				UnitSkin item = Serializer.Deserialize<UnitSkin>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemUnitSkins.ContainsKey(key))
				{
					_itemUnitSkins.Add(key,item);
				    user.unitSkins.Add(item);
					return true;
				}						
			}else if(type == Items_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Item item = Serializer.Deserialize<Item>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemItems.ContainsKey(key))
				{
					_itemItems.Add(key,item);
				    user.items.Add(item);
					return true;
				}						
			}else if(type == Tasks_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Task item = Serializer.Deserialize<Task>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemTasks.ContainsKey(key))
				{
					_itemTasks.Add(key,item);
				    user.tasks.Add(item);
					return true;
				}						
			}else if(type == Seasons_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				HistorySeason item = Serializer.Deserialize<HistorySeason>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemSeasons.ContainsKey(key))
				{
					_itemSeasons.Add(key,item);
				    user.seasons.Add(item);
					return true;
				}						
			}else if(type == Friends_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Friend item = Serializer.Deserialize<Friend>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemFriends.ContainsKey(key))
				{
					_itemFriends.Add(key,item);
				    user.friends.Add(item);
					return true;
				}						
			}else if(type == Mails_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Mail item = Serializer.Deserialize<Mail>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemMails.ContainsKey(key))
				{
					_itemMails.Add(key,item);
				    user.mails.Add(item);
					return true;
				}						
			}else if(type == Kings_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				King item = Serializer.Deserialize<King>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemKings.ContainsKey(key))
				{
					_itemKings.Add(key,item);
				    user.kings.Add(item);
					return true;
				}						
			}else if(type == Dailytasks_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				DailyTaskData item = Serializer.Deserialize<DailyTaskData>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemDailytasks.ContainsKey(key))
				{
					_itemDailytasks.Add(key,item);
				    user.dailytasks.Add(item);
					return true;
				}						
			}else if(type == Soldiers_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				Soldier item = Serializer.Deserialize<Soldier>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemSoldiers.ContainsKey(key))
				{
					_itemSoldiers.Add(key,item);
				    user.soldiers.Add(item);
					return true;
				}						
			}else if(type == FightPlayer_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				LatelyFightPlayer item = Serializer.Deserialize<LatelyFightPlayer>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemFightPlayer.ContainsKey(key))
				{
					_itemFightPlayer.Add(key,item);
				    user.fightPlayer.Add(item);
					return true;
				}						
			}else if(type == Openboxs_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				BoxOpen item = Serializer.Deserialize<BoxOpen>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemOpenboxs.ContainsKey(key))
				{
					_itemOpenboxs.Add(key,item);
				    user.openboxs.Add(item);
					return true;
				}						
			}else if(type == Config_Type){
			    MemoryStream tempStream = new MemoryStream(bytes);
				BatConfig item = Serializer.Deserialize<BatConfig>(tempStream);
				tempStream.Dispose();
				tempStream.Close();

				UInt64 key = item.uid;
				if(!_itemConfig.ContainsKey(key))
				{
					_itemConfig.Add(key,item);
				    user.config.Add(item);
					return true;
				}						
			}

			return false;
        }

        /// <summary>
        /// Fills two parallel output lists from the owned kings: the short id from the item table
        /// and the king's level. Both lists are cleared first. A king whose itemId finds no IKing
        /// is skipped in both lists, so they stay the same length and index i in one matches index
        /// i in the other.
        /// </summary>
        public void GetKingList(List<int> list, List<int> listLv)
        {
            list.Clear();
            listLv.Clear();
            for (int i = 0; i < kings.Count; ++i)
            {
                King king = kings[i];

                IKing item = ProtoItemManager.getIItem<IKing>(king.itemId);
                if (item != null)
                {
                    list.Add(item.shortId);
                    listLv.Add(king.level);
                }

            }
        }

        /// <summary>
        /// Same parallel-list fill as GetKingList, for soldiers resolved as IUnit, with each
        /// soldier's level as the second value.
        /// </summary>
        public void GetSoldiers(List<int> list, List<int> listLv)
        {
            list.Clear();
            listLv.Clear();
            for (int i = 0; i < soldiers.Count; ++i)
            {
                Soldier king = soldiers[i];

                IUnit item = ProtoItemManager.getIItem<IUnit>(king.itemId);
                if (item != null)
                {
                    list.Add(item.shortId);
                    listLv.Add(king.level);
                }

            }
        }

        /// <summary>
        /// Maps a unit's color code to a fixed level used by the survival lists: 1 gives 7, 2 gives
        /// 4, 3 gives 1, and any other code, such as 0 or 5, falls through to 9.
        /// </summary>
        static int GetSurvivalColorLevel(IUnit iUnit)
        {
            if (iUnit.color == 1) // 橙色
            {
                return 7;
            }
            else if (iUnit.color == 2) // 紫色
            {
                return 4;
            }
            else if (iUnit.color == 3) // 蓝色
            {
                return 1;
            }

            return 9; // 白色
        }

        /// <summary>
        /// Like GetKingList, but the second list holds the color-based level of the king's unit in
        /// place of the owned king's level.
        /// </summary>
        public void GetKingListSurvival(List<int> list, List<int> listLv)
        {
            list.Clear();
            listLv.Clear();
            for (int i = 0; i < kings.Count; ++i)
            {
                King king = kings[i];

                IKing item = ProtoItemManager.getIItem<IKing>(king.itemId);
                if (item != null)
                {
                    list.Add(item.shortId);
                    listLv.Add(GetSurvivalColorLevel(item.iUnit));
                }
            }
        }

        /// <summary>
        /// Like GetSoldiers, but the second list holds the color-based level from
        /// GetSurvivalColorLevel. For example, a soldier with color 2 adds 4 whatever its own
        /// level.
        /// </summary>
        public void GetSoldiersSurvival(List<int> list, List<int> listLv)
        {
            list.Clear();
            listLv.Clear();
            for (int i = 0; i < soldiers.Count; ++i)
            {
                Soldier king = soldiers[i];

                IUnit item = ProtoItemManager.getIItem<IUnit>(king.itemId);
                if (item != null)
                {
                    list.Add(item.shortId);
                    listLv.Add(GetSurvivalColorLevel(item));
                }
            }
        }

        /// <summary>
        /// Rebuilds the output list with one group per saved battle config, each holding the king
        /// id and three soldier ids in slot order 1, 2, 3. It returns the selected config index
        /// unchanged and does not check that index against the list length.
        /// </summary>
        public int GetBatGroup(List<BatGroup> list)
        {
            list.Clear();


            for (int i = 0; i < config.Count; ++i)
            {
                BatConfig config_ = config[i];
                BatGroup group = new BatGroup();
                group.kingId = config_.kingid;
                group.soldierId.Add(config_.soldier_1_id);
                group.soldierId.Add(config_.soldier_2_id);
                group.soldierId.Add(config_.soldier_3_id);
                list.Add(group);
            }

            return CurBatConfigIndex;
        }

        /// <summary>
        /// Produces as many groups as there are entries in config, but every group is filled from
        /// the single sSurvivalBatConfig, so all entries are identical. It returns
        /// CurBatConfigIndex like GetBatGroup.
        /// </summary>
        public int GetSurvivalBatGroup(List<BatGroup> list)
        {
            list.Clear();


            for (int i = 0; i < config.Count; ++i)
            {
                BatConfig config_ = config[i];
                BatGroup group = new BatGroup();
                group.kingId = sSurvivalBatConfig.kingid;
                group.soldierId.Add(sSurvivalBatConfig.use_soldier_1_id);
                group.soldierId.Add(sSurvivalBatConfig.use_soldier_2_id);
                group.soldierId.Add(sSurvivalBatConfig.use_soldier_3_id);
                list.Add(group);
            }

            return CurBatConfigIndex;
        }

	

		/// <summary>
		/// Backed by its own list, separate from user.fightPlayer and its uid map; none of the
		/// update, add or delete methods touch it.
		/// </summary>
		public List<LatelyFightPlayer> latelyFightPlayer
		{
			set
			{
				_latelyFightPlayer = value;
			}
			get
			{
				return _latelyFightPlayer;
			}

		}

		private List<TeamPlayer> _teamplayers = new List<TeamPlayer>();
		private List<LatelyFightPlayer> _latelyFightPlayer = new List<LatelyFightPlayer>();
        /// <summary>
        /// -1 is the starting value before any team id is assigned.
        /// </summary>
        private int _teamId = -1;
		public int teamId{
			// Any real change, including the first assignment away from -1, empties the team chat
			// channel before the new id is stored; setting the same id again keeps the queue.
			set{
				if(_teamId != value){
					ChatManager.ClearQueue(ChatChannel.chat_team);
				}
				_teamId = value;
			}
			get{return _teamId;}

		}


		/// <summary>
		/// Assigning a new list also triggers the team-ready UI refresh; changing the existing list
		/// in place does not.
		/// </summary>
		public List<TeamPlayer> teamPlayers{
			set{
				_teamplayers = value;
                UITeamBattleReady.OnUpdateTeamMems();
			}
			get{return _teamplayers;}
		}

		/// <summary>
		/// True only when the team list is non-empty and its first entry has this player's guid, so
		/// the leader is taken to be whoever comes first in the list.
		/// </summary>
		public bool IsTeamLeader { 
			get { 
				bool b = false;
				if(_teamplayers!=null && _teamplayers.Count>0){
					if(_teamplayers[0].playerGuid == this.player_guid){
						b = true;
					}
				}
				return b;
			}
		}


        /// <summary>
        /// Stores both references as given, without copying, and scans the members for this
        /// player's guid, keeping the first match as legionMemSelf. A null member list throws when
        /// Count is read, after legionBase and legionMems are already assigned.
        /// </summary>
        public void SetLegionData(LegionBaseData baseD, List<LegionMemInfo> msms)
        {
            legionBase = baseD;
            legionMems = msms;
            for (int i = 0; i < msms.Count; ++i)
            {
                if (this.player_guid == msms[i].playerGuid)
                {
                    legionMemSelf = msms[i];
                    break;
                }
            }
        }

        public void UpdatePItemFinish(uint type)
        {
          

       
        }

        /// <summary>
        /// Drops the itemId cache for the matching type so the next by-itemId lookup rebuilds it
        /// from the current list; tags for other types leave all caches untouched.
        /// </summary>
        public void ClearItemid2Pitem(uint type)
        {

            if (type == Soldiers_Type)
                _itemid2PSoldier = null;

            if (type == Items_Type)
                _itemid2PItem = null;

            if (type == Kings_Type)
                _itemid2PKing = null;

            if (type == UnitSkins_Type)
                _itemid2PUnitskin = null;
        }

        /// <summary>
        /// Builds the itemId cache on first use from user.unitSkins, then returns the matching
        /// skin, or null. Two skins sharing an itemId make Add throw while building. The cache is
        /// not updated by later upserts or deletes.
        /// </summary>
        public UnitSkin GetPUniyskinbyItemid(int id)
        {
            if(_itemid2PUnitskin == null)
            {
                _itemid2PUnitskin = new Dictionary<int, UnitSkin>();

                for (int i = 0; i < user.unitSkins.Count; ++i)
                {
                    UnitSkin item = user.unitSkins[i];
                    _itemid2PUnitskin.Add(item.itemId, item);
                }
            }

            UnitSkin ss = null;
            _itemid2PUnitskin.TryGetValue(id, out ss);
            return ss;
        }

        /// <summary>
        /// Same lazy itemId cache and lookup as the skin version, over user.kings.
        /// </summary>
        public King GetPKingbyItemid(int id)
        {
            if (_itemid2PKing == null)
            {
                _itemid2PKing = new Dictionary<int, King>();

                for (int i = 0; i < user.kings.Count; ++i)
                {
                    King item = user.kings[i];
                    _itemid2PKing.Add(item.itemId, item);
                }
            }

            King ss = null;
            _itemid2PKing.TryGetValue(id, out ss);
            return ss;
        }

        /// <summary>
        /// Same lazy itemId cache and lookup, over user.soldiers.
        /// </summary>
        public Soldier GetPSoldierbyItemid(int id)
        {
            if (_itemid2PSoldier == null)
            {
                _itemid2PSoldier = new Dictionary<int, Soldier>();

                for (int i = 0; i < user.soldiers.Count; ++i)
                {
                    Soldier item = user.soldiers[i];

                   

                    _itemid2PSoldier.Add(item.itemId, item);
                }
            }

            Soldier ss = null;
            _itemid2PSoldier.TryGetValue(id, out ss);
            return ss;
        }

        /// <summary>
        /// Same lazy itemId cache and lookup, over user.items; returns null when no owned item has
        /// that itemId.
        /// </summary>
        public Item GetPItembyItemid(int id)
        {
            if (_itemid2PItem == null)
            {
                _itemid2PItem = new Dictionary<int, Item>();

                for (int i = 0; i < user.items.Count; ++i)
                {
                    Item item = user.items[i];
                    _itemid2PItem.Add(item.itemId, item);
                }
            }

            Item ss = null;
            _itemid2PItem.TryGetValue(id, out ss);
            return ss;
        }

        /// <summary>
        /// Converts the string id to its short int id through the item table and then uses the int
        /// overload, so it shares the same cache.
        /// </summary>
        public Item GetPItembyItemid(string id)
        {
            int intid = ProtoItemManager.getIItem<IItem>(id).shortId;
            return GetPItembyItemid(intid);

        }
 
    }
}

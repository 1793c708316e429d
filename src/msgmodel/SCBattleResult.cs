/*
 * Carries a server-to-client battle result as a protobuf-net contract: group scores, star and
 * ladder values before and after, per-player info with honour rewards, and one reward description.
 * Each optional scalar sits in a nullable backing field whose property falls back to a default. It
 * is paired with a Specified flag and a ShouldSerialize method, so only fields that were set are
 * written. The p_ properties report fixed message metadata for IProtoObject. fenshu, honors and
 * mingci read the uid from LSBattleManager.instance.groupCtrlInCtrl and search this message's
 * lists for that player, so their answers reflect whatever the lists hold when they are read.
 */
namespace msgmodel
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattleResult")]
	public class SCBattleResult : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject, LSJiangli, obneto.game.ls.IShareBattleResult
	{
		public SCBattleResult() {}
		
		/// <summary>
		/// Read-only list reference that protobuf-net appends decoded groups into. fenshu and
		/// mingci scan it in the order it was received.
		/// </summary>
		private readonly global::System.Collections.Generic.List<CSBattleResult.Group> _groups = new global::System.Collections.Generic.List<CSBattleResult.Group>();
		[global::ProtoBuf.ProtoMember(1, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<CSBattleResult.Group> groups
		{
			get { return _groups; }
		}
	
		/// <summary>
		/// lastStar and curStar are independent optional fields. An unset one reads as 0, so
		/// callers can tell 0 from absent only through lastStarSpecified or curStarSpecified.
		/// </summary>
		private int? _lastStar;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lastStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lastStar
		{
			get { return _lastStar ?? default(int); }
			set { _lastStar = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool lastStarSpecified
		{
			get { return _lastStar != null; }
			// Acts only when the requested state differs from the current one. Setting true on an
			// unset field stores the getter's value (0), so an explicit 0 is then sent. Setting
			// false clears the field to null. Repeating the current state does nothing.
			set { if (value == (_lastStar == null)) _lastStar = value ? this.lastStar : (int?)null; }
		}
		/// <summary>
		/// protobuf-net calls ShouldSerialize methods by naming convention and omits the field when
		/// they return false. An unset field therefore never reaches the wire.
		/// </summary>
		private bool ShouldSerializelastStar() { return lastStarSpecified; }
		public void ResetlastStar() { lastStarSpecified = false; }
		
		private int? _curStar;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curStar
		{
			get { return _curStar ?? default(int); }
			set { _curStar = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool curStarSpecified
		{
			get { return _curStar != null; }
			set { if (value == (_curStar == null)) _curStar = value ? this.curStar : (int?)null; }
		}
		private bool ShouldSerializecurStar() { return curStarSpecified; }
		public void ResetcurStar() { curStarSpecified = false; }
		
		/// <summary>
		/// The ladder short ids follow the same nullable pattern: each is 0 when absent, and its
		/// Specified flag gives the real presence.
		/// </summary>
		private int? _lastLadderShortId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lastLadderShortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int lastLadderShortId
		{
			get { return _lastLadderShortId ?? default(int); }
			set { _lastLadderShortId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool lastLadderShortIdSpecified
		{
			get { return _lastLadderShortId != null; }
			set { if (value == (_lastLadderShortId == null)) _lastLadderShortId = value ? this.lastLadderShortId : (int?)null; }
		}
		private bool ShouldSerializelastLadderShortId() { return lastLadderShortIdSpecified; }
		public void ResetlastLadderShortId() { lastLadderShortIdSpecified = false; }
		
		private int? _curLadderShortId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curLadderShortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int curLadderShortId
		{
			get { return _curLadderShortId ?? default(int); }
			set { _curLadderShortId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool curLadderShortIdSpecified
		{
			get { return _curLadderShortId != null; }
			set { if (value == (_curLadderShortId == null)) _curLadderShortId = value ? this.curLadderShortId : (int?)null; }
		}
		private bool ShouldSerializecurLadderShortId() { return curLadderShortIdSpecified; }
		public void ResetcurLadderShortId() { curLadderShortIdSpecified = false; }
		
		/// <summary>
		/// One entry per player. honors looks up the controlling player here by uid.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PlayerBatInfo> _sBatInfo = new global::System.Collections.Generic.List<PlayerBatInfo>();
		[global::ProtoBuf.ProtoMember(6, Name=@"sBatInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PlayerBatInfo> sBatInfo
		{
			get { return _sBatInfo; }
		}
		
		/// <summary>
		/// An unset rewardType reads as RewardType.RewardEmpty while rewardTypeSpecified still
		/// reports false. Callers therefore see that default without it being serialized.
		/// </summary>
		private RewardType? _rewardType;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public RewardType rewardType
		{
			get { return _rewardType ?? RewardType.RewardEmpty; }
			set { _rewardType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool rewardTypeSpecified
		{
			get { return _rewardType != null; }
			set { if (value == (_rewardType == null)) _rewardType = value ? this.rewardType : (RewardType?)null; }
		}
		private bool ShouldSerializerewardType() { return rewardTypeSpecified; }
		public void ResetrewardType() { rewardTypeSpecified = false; }
		
		/// <summary>
		/// rewardCount and rewardShortId are separate optional fields. Neither is checked against
		/// rewardType here.
		/// </summary>
		private int? _rewardCount;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardCount
		{
			get { return _rewardCount ?? default(int); }
			set { _rewardCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool rewardCountSpecified
		{
			get { return _rewardCount != null; }
			set { if (value == (_rewardCount == null)) _rewardCount = value ? this.rewardCount : (int?)null; }
		}
		private bool ShouldSerializerewardCount() { return rewardCountSpecified; }
		public void ResetrewardCount() { rewardCountSpecified = false; }
		
		private int? _rewardShortId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rewardShortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rewardShortId
		{
			get { return _rewardShortId ?? default(int); }
			set { _rewardShortId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool rewardShortIdSpecified
		{
			get { return _rewardShortId != null; }
			set { if (value == (_rewardShortId == null)) _rewardShortId = value ? this.rewardShortId : (int?)null; }
		}
		private bool ShouldSerializerewardShortId() { return rewardShortIdSpecified; }
		public void ResetrewardShortId() { rewardShortIdSpecified = false; }
		
		/// <summary>
		/// An unset highScoreCode reads as HighScore.False. Because the backing field is nullable,
		/// an explicit False from the server stays distinguishable through highScoreCodeSpecified.
		/// </summary>
		private HighScore? _highScoreCode;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"highScoreCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public HighScore highScoreCode
		{
			get { return _highScoreCode ?? HighScore.False; }
			set { _highScoreCode = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool highScoreCodeSpecified
		{
			get { return _highScoreCode != null; }
			set { if (value == (_highScoreCode == null)) _highScoreCode = value ? this.highScoreCode : (HighScore?)null; }
		}
		private bool ShouldSerializehighScoreCode() { return highScoreCodeSpecified; }
		public void ResethighScoreCode() { highScoreCodeSpecified = false; }
		
		/// <summary>
		/// Optional count that reads as 0 when absent.
		/// </summary>
		private int? _batExtraRewardGoldCount;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"batExtraRewardGoldCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int batExtraRewardGoldCount
		{
			get { return _batExtraRewardGoldCount ?? default(int); }
			set { _batExtraRewardGoldCount = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool batExtraRewardGoldCountSpecified
		{
			get { return _batExtraRewardGoldCount != null; }
			set { if (value == (_batExtraRewardGoldCount == null)) _batExtraRewardGoldCount = value ? this.batExtraRewardGoldCount : (int?)null; }
		}
		private bool ShouldSerializebatExtraRewardGoldCount() { return batExtraRewardGoldCountSpecified; }
		public void ResetbatExtraRewardGoldCount() { batExtraRewardGoldCountSpecified = false; }
		
		/// <summary>
		/// Holds fields the contract does not declare, so unknown data read from the wire can be
		/// written back out. Extensible.GetExtensionObject creates it only when createIfMissing is
		/// true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// Fixed message id reported through IProtoObject; it does not depend on instance state.
		/// </summary>
		public uint p_msgId
		{
			get { return 433976659U; }
		}
		
		/// <summary>
		/// Marks the message as server-to-client for the IProtoObject side.
		/// </summary>
		public global::ProtoBuf.ProtoType p_protoType
		{
			get { return global::ProtoBuf.ProtoType.SC; }
		}
		
		public string p_typeName
		{
			get { return "SCBattleResult"; }
		}
		
		public System.Type p_type
		{
			get { return p_cacheType; }
		}
		/// <summary>
		/// Static field set once to typeof(SCBattleResult). p_type returns it rather than calling
		/// GetType(), so a subclass instance would still report this type.
		/// </summary>
		public static System.Type p_cacheType = typeof (SCBattleResult);
		
		/// <summary>
		/// One honour entry of a player. honors reads only shortId and resolves it to an
		/// IBattleHonor; count is carried but not read by honors.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HonorReward")]
		public class HonorReward : global::ProtoBuf.IExtensible
		{
			public HonorReward() {}
			
			private int? _shortId;
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int shortId
			{
				get { return _shortId ?? default(int); }
				set { _shortId = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool shortIdSpecified
			{
				get { return _shortId != null; }
				set { if (value == (_shortId == null)) _shortId = value ? this.shortId : (int?)null; }
			}
			private bool ShouldSerializeshortId() { return shortIdSpecified; }
			public void ResetshortId() { shortIdSpecified = false; }
			
			private int? _count;
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int count
			{
				get { return _count ?? default(int); }
				set { _count = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool countSpecified
			{
				get { return _count != null; }
				set { if (value == (_count == null)) _count = value ? this.count : (int?)null; }
			}
			private bool ShouldSerializecount() { return countSpecified; }
			public void Resetcount() { countSpecified = false; }
			
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// Wire values 0 and 1. False is also the getter's fallback when highScoreCode is unset.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"HighScore")]
		public enum HighScore
		{
			
			[global::ProtoBuf.ProtoEnum(Name=@"False", Value=0)]
			False = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"True", Value=1)]
			True = 1
		}
		
		/// <summary>
		/// Scans groups in order for the first entry whose uid equals the controlling uid and
		/// returns its scoreCur as text. Later duplicates are ignored, and no match yields "0".
		/// Example: groups with uids 7 and 12 and a controlling uid of 12 return the second entry's
		/// scoreCur.
		/// </summary>
		public string fenshu
		{
			get
			{
				int uid = obneto.game.ls.LSBattleManager.instance.groupCtrlInCtrl.uid;
				var all = groups ?? new System.Collections.Generic.List<CSBattleResult.Group>();
				for (int i = 0; i < all.Count; i++)
				{
					if (all[i].uid == uid)
					{
						return all[i].scoreCur.ToString();
					}
				}
				return "0";
			}
		}
		
		/// <summary>
		/// Builds the controlling player's honour list from that player's honorRewardData in
		/// sBatInfo. It returns a fresh list on every read, so changes to the result do not affect
		/// the message.
		/// </summary>
		public System.Collections.Generic.List<obneto.game.model.IBattleHonor> honors
		{
			get
			{
				int uid = obneto.game.ls.LSBattleManager.instance.groupCtrlInCtrl.uid;
				System.Collections.Generic.List<SCBattleResult.HonorReward> rowards = null;
				// Stops at the first sBatInfo entry with the matching uid; later entries with the
				// same uid are not consulted.
				for (int i = 0; i < sBatInfo.Count; i++)
				{
					if (sBatInfo[i].uid == uid)
					{
						rowards = sBatInfo[i].honorRewardData;
						break;
					}
				}
				// honorRewardData is a get-only, always-initialised list, so rowards stays null
				// only when no player matched. That case returns a new empty list, not null.
				if (rowards != null)
				{
					int count = rowards.Count;
					// Capacity is the reward count, but the result can be shorter. Rewards whose
					// shortId getIItem returns null for are dropped, so three rewards with one
					// unresolved shortId give two honours in their original order.
					var result = new System.Collections.Generic.List<obneto.game.model.IBattleHonor>(count); 
					for (int i = 0; i < count; i++)
					{
						HonorReward reward = rowards[i];
						var honor = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IBattleHonor>(reward.shortId);
						if (honor != null)
						{
							result.Add(honor);
						}
					}
					return result;
				}
				return new System.Collections.Generic.List<obneto.game.model.IBattleHonor>();
			}
		}
		
		/// <summary>
		/// Constant for this message type; it never reads any field.
		/// </summary>
		public bool isChiji
		{
			get {
				return false;
			}
		}
		
		/// <summary>
		/// Returns a 1-based rank, or -1 when the controlling uid is absent from groups. By default
		/// the rank is the matching group's position in groups, so a match at index 2 gives 3. In
		/// TeamMode the position is replaced by teamIndex + 1, so teamIndex 0 gives 1 wherever the
		/// group sits.
		/// </summary>
		public int mingci
		{
			get
			{
				int rank = -1;
				CSBattleResult.Group grp = null;
				int uid = obneto.game.ls.LSBattleManager.instance.groupCtrlInCtrl.uid;
				var all = groups ?? new System.Collections.Generic.List<CSBattleResult.Group>();
				for (int i = 0; i < all.Count; i++)
				{
					if (all[i].uid == uid)
					{
						rank = i + 1;
						grp = groups[i];
						break;
					}
				}
				// grp is null when no group matched. Team mode then keeps -1 instead of reading
				// teamIndex.
				if (obneto.game.ls.LSBattleManager.fightType == CSReqFight.Type.TeamMode && grp != null)
				{
					rank = grp.teamIndex +1;
				}
				return rank;
			}
		}
		
		/// <summary>
		/// Per-player data inside the result, matched to the controlling player by uid in honors.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerBatInfo")]
		public class PlayerBatInfo : global::ProtoBuf.IExtensible
		{
			public PlayerBatInfo() {}
			
			private int? _uid;
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int uid
			{
				get { return _uid ?? default(int); }
				set { _uid = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool uidSpecified
			{
				get { return _uid != null; }
				set { if (value == (_uid == null)) _uid = value ? this.uid : (int?)null; }
			}
			private bool ShouldSerializeuid() { return uidSpecified; }
			public void Resetuid() { uidSpecified = false; }
			
			/// <summary>
			/// guid is a 64-bit optional id that reads as 0 when absent.
			/// </summary>
			private long? _guid;
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long guid
			{
				get { return _guid ?? default(long); }
				set { _guid = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool guidSpecified
			{
				get { return _guid != null; }
				set { if (value == (_guid == null)) _guid = value ? this.guid : (long?)null; }
			}
			private bool ShouldSerializeguid() { return guidSpecified; }
			public void Resetguid() { guidSpecified = false; }
			
			private string _icon;
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string icon
			{
				// Falls back to an empty string, so callers never get null even when iconSpecified
				// is false.
				get { return _icon ?? ""; }
				set { _icon = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool iconSpecified
			{
				get { return _icon != null; }
				set { if (value == (_icon == null)) _icon = value ? this.icon : (string)null; }
			}
			private bool ShouldSerializeicon() { return iconSpecified; }
			public void Reseticon() { iconSpecified = false; }
			
			/// <summary>
			/// Get-only list filled by deserialization. honors maps its shortId values to honour
			/// items.
			/// </summary>
			private readonly global::System.Collections.Generic.List<SCBattleResult.HonorReward> _honorRewardData = new global::System.Collections.Generic.List<SCBattleResult.HonorReward>();
			[global::ProtoBuf.ProtoMember(4, Name=@"honorRewardData", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public global::System.Collections.Generic.List<SCBattleResult.HonorReward> honorRewardData
			{
				get { return _honorRewardData; }
			}
			
			/// <summary>
			/// hash uses ZigZag encoding, which keeps small negative values short on the wire. For
			/// example, -1 becomes 1 and takes one byte instead of the ten bytes of the
			/// TwosComplement form used by the other int fields. Both sides must use ZigZag for
			/// field 5.
			/// </summary>
			private int? _hash;
			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
			public int hash
			{
				get { return _hash ?? default(int); }
				set { _hash = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool hashSpecified
			{
				get { return _hash != null; }
				set { if (value == (_hash == null)) _hash = value ? this.hash : (int?)null; }
			}
			private bool ShouldSerializehash() { return hashSpecified; }
			public void Resethash() { hashSpecified = false; }
			
			/// <summary>
			/// An unset hashType reads as HashType.OK; hashTypeSpecified reports whether a value
			/// actually arrived.
			/// </summary>
			private HashType? _hashType;
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hashType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public HashType hashType
			{
				get { return _hashType ?? HashType.OK; }
				set { _hashType = value; }
			}
			[global::System.ComponentModel.Browsable(false)]
			public bool hashTypeSpecified
			{
				get { return _hashType != null; }
				set { if (value == (_hashType == null)) _hashType = value ? this.hashType : (HashType?)null; }
			}
			private bool ShouldSerializehashType() { return hashTypeSpecified; }
			public void ResethashType() { hashTypeSpecified = false; }
			
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			
			/// <summary>
			/// Wire values 0, 1 and 2. OK is also the fallback when hashType is unset.
			/// </summary>
			[global::ProtoBuf.ProtoContract(Name=@"HashType")]
			public enum HashType
			{
				
				[global::ProtoBuf.ProtoEnum(Name=@"OK", Value=0)]
				OK = 0,
				[global::ProtoBuf.ProtoEnum(Name=@"OutSync", Value=1)]
				OutSync = 1,
				[global::ProtoBuf.ProtoEnum(Name=@"Timeout", Value=2)]
				Timeout = 2
			}
			
		}
	}
}

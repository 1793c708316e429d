/*
 * Protobuf-net message types for a battle result: room, player, scene, network type and a hash at
 * the top level, a repeated list of per-player Group statistics, and an optional UnitAddArray
 * wrapping a list of UnitAdd entries. Each optional scalar or string keeps a nullable backing
 * field. A public XxxSpecified flag, a private ShouldSerializeXxx method and a public ResetXxx
 * method sit on that field, so a value is written only when it has been set or read, even when it
 * equals the default. CSBattleResult also implements IProtoObject, reporting a fixed message id, a
 * CS proto type, its name and its Type. GetGroupsHashCode folds fifteen of each group's fields
 * into a single int.
 */
namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSBattleResult")]
    public class CSBattleResult : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
    {
	    public CSBattleResult() {}
	    
	    /// <summary>
	    /// A null backing value means the field is absent. The public property hides this by
	    /// returning the default, so roomIdSpecified is the only way to tell absence from an
	    /// explicit 0.
	    /// </summary>
	    private uint? _roomId;
	    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public uint roomId
	    {
		    get { return _roomId ?? default(uint); }
		    set { _roomId = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool roomIdSpecified
	    {
		    get { return _roomId != null; }
		    // The setter acts only when the requested presence differs from the current one.
		    // Repeating the same value changes nothing.
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _roomId != null;
			    if (shouldExist != exists)
			    {
				    // Turning presence on stores whatever the getter currently returns. On a fresh
				    // object, roomIdSpecified = true stores 0, so field 1 is then written as 0.
				    // Turning it off drops the stored value.
				    _roomId = shouldExist ? roomId : (uint?)null;
			    }
		    }
	    }
		
	    /// <summary>
	    /// Protobuf-net finds this method by the ShouldSerialize-plus-member-name convention and
	    /// skips field 1 when it returns false. Renaming the property without renaming this method
	    /// would stop the field from being skipped.
	    /// </summary>
	    private bool ShouldSerializeroomId() { return roomIdSpecified; }
	    /// <summary>
	    /// Resetting marks the field absent. The getter still returns 0 afterward, but the field is
	    /// no longer written.
	    /// </summary>
	    public void ResetroomId() { roomIdSpecified = false; }
	    
	    /// <summary>
	    /// Field 2 is encoded as TwosComplement, so a negative uid takes ten bytes on the wire.
	    /// </summary>
	    private int? _uid;
	    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int uid
	    {
		    get { return _uid ?? default(int); }
		    set { _uid = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool uidSpecified
	    {
		    get { return _uid != null; }
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _uid != null;
			    if (shouldExist != exists)
			    {
				    _uid = shouldExist ? uid : (int?)null;
			    }
		    }
	    }
		
	    private bool ShouldSerializeuid() { return uidSpecified; }
	    public void Resetuid() { uidSpecified = false; }
	    
	    /// <summary>
	    /// Groups are written as repeated field 3 in list order, and that same order drives
	    /// GetGroupsHashCode. Because the list is read-only, deserializing into an existing
	    /// instance adds to the groups already held.
	    /// </summary>
	    private readonly global::System.Collections.Generic.List<CSBattleResult.Group> _groups = new global::System.Collections.Generic.List<CSBattleResult.Group>();
	    [global::ProtoBuf.ProtoMember(3, Name=@"groups", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    public global::System.Collections.Generic.List<CSBattleResult.Group> groups
	    {
	    	get { return _groups; }
	    }
	  
	    private int? _hash;
	    /// <summary>
	    /// ZigZag maps small negative numbers to short varints. The TwosComplement fields here,
	    /// such as uid, take ten bytes for any negative value instead.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
	    public int hash
	    {
		    get { return _hash ?? default(int); }
		    set { _hash = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool hashSpecified
	    {
		    get { return _hash != null; }
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _hash != null;
			    if (shouldExist != exists)
			    {
				    _hash = shouldExist ? hash : (int?)null;
			    }
		    }
	    }
		
	    private bool ShouldSerializehash() { return hashSpecified; }
	    public void Resethash() { hashSpecified = false; }
	    
	    /// <summary>
	    /// A nested message reference rather than a nullable value. Null means absent, and no
	    /// Specified flag or ShouldSerialize method exists for it.
	    /// </summary>
	    private CSBattleResult.UnitAddArray _unitAdds = null;
	    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unitAdds", DataFormat = global::ProtoBuf.DataFormat.Default)]
	    [global::System.ComponentModel.DefaultValue(null)]
	    public CSBattleResult.UnitAddArray unitAdds
	    {
		    get { return _unitAdds; }
		    set { _unitAdds = value; }
	    }
	  
	    private NetworkType? _networkType;
	    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"networkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public NetworkType networkType
	    {
		    // When absent, the getter returns NetworkType.Online, not the enum's zero value. Code
		    // reading networkType cannot tell an unset field from an explicit Online without
		    // networkTypeSpecified.
		    get { return _networkType ?? NetworkType.Online; }
		    set { _networkType = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool networkTypeSpecified
	    {
		    get { return _networkType != null; }
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _networkType != null;
			    if (shouldExist != exists)
			    {
				    // Turning presence on stores the getter's value, which is Online when the
				    // field was absent.
				    _networkType = shouldExist ? networkType : (NetworkType?)null;
			    }
		    }
	    }
		
	    private bool ShouldSerializenetworkType() { return networkTypeSpecified; }
	    public void ResetnetworkType() { networkTypeSpecified = false; }
	    
	    private ulong? _player_guid;
	    /// <summary>
	    /// A ulong sent as an unsigned varint. Values above the int range are carried without loss.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public ulong player_guid
	    {
		    get { return _player_guid ?? default(ulong); }
		    set { _player_guid = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool player_guidSpecified
	    {
		    get { return _player_guid != null; }
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _player_guid != null;
			    if (shouldExist != exists)
			    {
				    _player_guid = shouldExist ? player_guid : (ulong?)null;
			    }
		    }
	    }
		
	    private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
	    public void Resetplayer_guid() { player_guidSpecified = false; }
	    
	    private int? _scene_id;
	    /// <summary>
	    /// Field 8 is the last top-level member. New members would need an unused field number to
	    /// stay readable by both sides.
	    /// </summary>
	    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	    public int scene_id
	    {
		    get { return _scene_id ?? default(int); }
		    set { _scene_id = value; }
	    }
	
	    [global::System.ComponentModel.Browsable(false)]
	    public bool scene_idSpecified
	    {
		    get { return _scene_id != null; }
		    set 
		    {
			    bool shouldExist = value;
			    bool exists = _scene_id != null;
			    if (shouldExist != exists)
			    {
				    _scene_id = shouldExist ? scene_id : (int?)null;
			    }
		    }
	    }
		
	    private bool ShouldSerializescene_id() { return scene_idSpecified; }
	    public void Resetscene_id() { scene_idSpecified = false; }
	    
	    /// <summary>
	    /// Holds fields this contract does not declare. The helper below creates the storage only
	    /// when createIfMissing is true, so messages without unknown fields allocate nothing.
	    /// </summary>
	    private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Fixed numeric id for this message type, returned by every instance. The value is used as
		/// it stands.
		/// </summary>
		public uint  		p_msgId     { get { return   781845830; } }
		/// <summary>
		/// Marks this message as the CS kind of ProtoType.
		/// </summary>
		public global::ProtoBuf.ProtoType 	p_protoType { get { return global::ProtoBuf.ProtoType.CS;} }
		public string  		p_typeName  { get { return "CSBattleResult"; } }
		/// <summary>
		/// Reads the static p_cacheType field rather than calling GetType(), so any assignment to
		/// that field changes what every instance reports.
		/// </summary>
		public System.Type  p_type      { get { return p_cacheType; } }
		/// <summary>
		/// Combines group fields with the multiply-by-23-and-add scheme. The result depends on
		/// group order and on field order within a group, so reordering either gives a different
		/// number.
		/// </summary>
		public  int GetGroupsHashCode()
		{
			// Seed value. An empty groups list returns 17 unchanged.
			int hash = 17;
			for (int i = 0; i < groups.Count; i++)
			{
				Group group = groups[i];
				// int.GetHashCode returns the int itself. For a first group with uid 5, hash
				// becomes 17 * 23 + 5 = 396, and with index 2 the next line gives 396 * 23 + 2 =
				// 9110. The arithmetic overflows after a few fields and wraps unless the project
				// compiles with overflow checking, where it would throw OverflowException.
				hash = hash * 23 + group.uid.GetHashCode();
				hash = hash * 23 + group.index.GetHashCode();
				hash = hash * 23 + group.scoreCur.GetHashCode();
				hash = hash * 23 + group.scoreMax.GetHashCode();
				hash = hash * 23 + group.beKillCount.GetHashCode();
				hash = hash * 23 + group.killCount.GetHashCode();
				// Uses the name getter, which returns an empty string when the name is absent, so
				// an absent name and an explicitly empty name contribute the same amount.
				hash = hash * 23 + group.name.GetHashCode();
				hash = hash * 23 + group.killHeroCount.GetHashCode();
				hash = hash * 23 + group.wushaCount.GetHashCode();
				hash = hash * 23 + group.chaoshenCount.GetHashCode();
				hash = hash * 23 + group.damageValue.GetHashCode();
				hash = hash * 23 + group.beDamagedValue.GetHashCode();
				hash = hash * 23 + group.eatHunCount.GetHashCode();
				// Hashes the FirstBlood enum value, which reads as False when the field is absent.
				hash = hash * 23 + group.isFirstBlood.GetHashCode();
				// The last field folded in. damageBossValue is not among the fifteen, so changing
				// it leaves the result the same.
				hash = hash * 23 + group.teamIndex.GetHashCode();
			}
			return hash;
		}	
	
		/// <summary>
		/// Public, static and not read-only. It is shared by all instances and backs p_type.
		/// </summary>
		public static System.Type p_cacheType=typeof(CSBattleResult);

		/// <summary>
		/// Per-group statistics, sent as repeated elements of CSBattleResult field 3. Its field
		/// numbers 1 to 16 are independent of the outer message's numbers.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Group")]
		public class Group : global::ProtoBuf.IExtensible
		{
		    public Group() {}

	        /// <summary>
	        /// This uid belongs to the group entry and is separate from the top-level
	        /// CSBattleResult.uid.
	        /// </summary>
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
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _uid != null;
			        if (shouldExist != exists)
			        {
				        _uid = shouldExist ? uid : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeuid() { return uidSpecified; }
	        public void Resetuid() { uidSpecified = false; }
	        
	        private int? _index;
	        /// <summary>
	        /// Like every Group scalar, index reads as 0 when absent and is written only after
	        /// being set or turned on through indexSpecified.
	        /// </summary>
	        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int index
	        {
		        get { return _index ?? default(int); }
		        set { _index = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool indexSpecified
	        {
		        get { return _index != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _index != null;
			        if (shouldExist != exists)
			        {
				        _index = shouldExist ? index : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeindex() { return indexSpecified; }
	        public void Resetindex() { indexSpecified = false; }
	        
	        private int? _scoreCur;
	        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"scoreCur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int scoreCur
	        {
		        get { return _scoreCur ?? default(int); }
		        set { _scoreCur = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool scoreCurSpecified
	        {
		        get { return _scoreCur != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _scoreCur != null;
			        if (shouldExist != exists)
			        {
				        _scoreCur = shouldExist ? scoreCur : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializescoreCur() { return scoreCurSpecified; }
	        public void ResetscoreCur() { scoreCurSpecified = false; }
	        
	        private int? _scoreMax;
	        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"scoreMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int scoreMax
	        {
		        get { return _scoreMax ?? default(int); }
		        set { _scoreMax = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool scoreMaxSpecified
	        {
		        get { return _scoreMax != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _scoreMax != null;
			        if (shouldExist != exists)
			        {
				        _scoreMax = shouldExist ? scoreMax : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializescoreMax() { return scoreMaxSpecified; }
	        public void ResetscoreMax() { scoreMaxSpecified = false; }
	        
	        private int? _beKillCount;
	        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"beKillCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int beKillCount
	        {
		        get { return _beKillCount ?? default(int); }
		        set { _beKillCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool beKillCountSpecified
	        {
		        get { return _beKillCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _beKillCount != null;
			        if (shouldExist != exists)
			        {
				        _beKillCount = shouldExist ? beKillCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializebeKillCount() { return beKillCountSpecified; }
	        public void ResetbeKillCount() { beKillCountSpecified = false; }
	        
	        private int? _killCount;
	        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int killCount
	        {
		        get { return _killCount ?? default(int); }
		        set { _killCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool killCountSpecified
	        {
		        get { return _killCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _killCount != null;
			        if (shouldExist != exists)
			        {
				        _killCount = shouldExist ? killCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializekillCount() { return killCountSpecified; }
	        public void ResetkillCount() { killCountSpecified = false; }
	        
	        private string _name;
	        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
	        public string name
	        {
		        // Absence is a null reference rather than a nullable value. The getter hides it by
		        // returning an empty string, so callers never receive null.
		        get { return _name ?? ""; }
		        set { _name = value; }
	        }
	        [global::System.ComponentModel.Browsable(false)]
	        public bool nameSpecified
	        {
		        get { return _name != null; }
		        set
		        {
			        // The condition is true in two cases: presence requested while _name is null,
			        // or absence requested while it is set. Those are exactly the cases where the
			        // state must change.
			        if (value == (_name == null))
			        {
				        // Turning presence on from null stores the getter's empty string, so the
				        // name is then written as an empty field 7.
				        _name = value ? this.name : (string) null;
			        }
		        }
	        }
		
	        private bool ShouldSerializename() { return nameSpecified; }
	        public void Resetname() { nameSpecified = false; }
	        
	        private int? _killHeroCount;
	        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"killHeroCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int killHeroCount
	        {
		        get { return _killHeroCount ?? default(int); }
		        set { _killHeroCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool killHeroCountSpecified
	        {
		        get { return _killHeroCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _killHeroCount != null;
			        if (shouldExist != exists)
			        {
				        _killHeroCount = shouldExist ? killHeroCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializekillHeroCount() { return killHeroCountSpecified; }
	        public void ResetkillHeroCount() { killHeroCountSpecified = false; }
	        
	        private int? _wushaCount;
	        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"wushaCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int wushaCount
	        {
		        get { return _wushaCount ?? default(int); }
		        set { _wushaCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool wushaCountSpecified
	        {
		        get { return _wushaCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _wushaCount != null;
			        if (shouldExist != exists)
			        {
				        _wushaCount = shouldExist ? wushaCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializewushaCount() { return wushaCountSpecified; }
	        public void ResetwushaCount() { wushaCountSpecified = false; }
	        
	        private int? _chaoshenCount;
	        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chaoshenCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int chaoshenCount
	        {
		        get { return _chaoshenCount ?? default(int); }
		        set { _chaoshenCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool chaoshenCountSpecified
	        {
		        get { return _chaoshenCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _chaoshenCount != null;
			        if (shouldExist != exists)
			        {
				        _chaoshenCount = shouldExist ? chaoshenCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializechaoshenCount() { return chaoshenCountSpecified; }
	        public void ResetchaoshenCount() { chaoshenCountSpecified = false; }
	        
	        private long? _damageValue;
	        /// <summary>
	        /// damageValue and beDamagedValue are 64-bit, unlike the other counters, so they hold
	        /// totals beyond the int range.
	        /// </summary>
	        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"damageValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public long damageValue
	        {
		        get { return _damageValue ?? default(long); }
		        set { _damageValue = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool damageValueSpecified
	        {
		        get { return _damageValue != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _damageValue != null;
			        if (shouldExist != exists)
			        {
				        _damageValue = shouldExist ? damageValue : (long?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializedamageValue() { return damageValueSpecified; }
	        public void ResetdamageValue() { damageValueSpecified = false; }
	        
	        private long? _beDamagedValue;
	        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"beDamagedValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public long beDamagedValue
	        {
		        get { return _beDamagedValue ?? default(long); }
		        set { _beDamagedValue = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool beDamagedValueSpecified
	        {
		        get { return _beDamagedValue != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _beDamagedValue != null;
			        if (shouldExist != exists)
			        {
				        _beDamagedValue = shouldExist ? beDamagedValue : (long?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializebeDamagedValue() { return beDamagedValueSpecified; }
	        public void ResetbeDamagedValue() { beDamagedValueSpecified = false; }
	        
	        private int? _eatHunCount;
	        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"eatHunCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int eatHunCount
	        {
		        get { return _eatHunCount ?? default(int); }
		        set { _eatHunCount = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool eatHunCountSpecified
	        {
		        get { return _eatHunCount != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _eatHunCount != null;
			        if (shouldExist != exists)
			        {
				        _eatHunCount = shouldExist ? eatHunCount : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeeatHunCount() { return eatHunCountSpecified; }
	        public void ReseteatHunCount() { eatHunCountSpecified = false; }
	        
	        /// <summary>
	        /// The nested FirstBlood enum is sent as a varint. An absent value reads as False, so
	        /// absent and explicit False look the same without isFirstBloodSpecified.
	        /// </summary>
	        private Group.FirstBlood? _isFirstBlood;
	        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"isFirstBlood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public Group.FirstBlood isFirstBlood
	        {
		        get { return _isFirstBlood ?? Group.FirstBlood.False; }
		        set { _isFirstBlood = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool isFirstBloodSpecified
	        {
		        get { return _isFirstBlood != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _isFirstBlood != null;
			        if (shouldExist != exists)
			        {
				        // Turning presence on stores False when the field was absent.
				        _isFirstBlood = shouldExist ? isFirstBlood : (Group.FirstBlood?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeisFirstBlood() { return isFirstBloodSpecified; }
	        public void ResetisFirstBlood() { isFirstBloodSpecified = false; }
	        
	        private int? _teamIndex;
	        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"teamIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int teamIndex
	        {
		        get { return _teamIndex ?? default(int); }
		        set { _teamIndex = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool teamIndexSpecified
	        {
		        get { return _teamIndex != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _teamIndex != null;
			        if (shouldExist != exists)
			        {
				        _teamIndex = shouldExist ? teamIndex : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeteamIndex() { return teamIndexSpecified; }
	        public void ResetteamIndex() { teamIndexSpecified = false; }
	        
	        private int? _damageBossValue;
	        /// <summary>
	        /// Field 16 is serialized like the others but, unlike them, plays no part in
	        /// GetGroupsHashCode.
	        /// </summary>
	        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"damageBossValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	        public int damageBossValue
	        {
		        get { return _damageBossValue ?? default(int); }
		        set { _damageBossValue = value; }
	        }
	
	        [global::System.ComponentModel.Browsable(false)]
	        public bool damageBossValueSpecified
	        {
		        get { return _damageBossValue != null; }
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _damageBossValue != null;
			        if (shouldExist != exists)
			        {
				        _damageBossValue = shouldExist ? damageBossValue : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializedamageBossValue() { return damageBossValueSpecified; }
	        public void ResetdamageBossValue() { damageBossValueSpecified = false; }
	    
	        /// <summary>
	        /// Each Group keeps its own unknown-field storage, separate from the outer message's.
	        /// </summary>
	        private global::ProtoBuf.IExtension extensionObject;

	        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		    
				/// <summary>
				/// Maps each name to its wire value through ProtoEnum, so renaming a member keeps
				/// the wire value fixed as long as Value stays the same.
				/// </summary>
				[global::ProtoBuf.ProtoContract(Name=@"FirstBlood")]
				public enum FirstBlood
				{
					
					[global::ProtoBuf.ProtoEnum(Name=@"False", Value=0)]
					False = 0,
					
					[global::ProtoBuf.ProtoEnum(Name=@"True", Value=1)]
					True = 1
				}
	  				
		}
	
		/// <summary>
		/// A pair of an id and a count. Instances travel only inside UnitAddArray.array.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UnitAdd")]
		public class UnitAdd : global::ProtoBuf.IExtensible
		{
			public UnitAdd() {}
	
	        /// <summary>
	        /// Absent reads as 0, so a consumer needs shortIdSpecified to tell an unset id from id
	        /// 0.
	        /// </summary>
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
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _shortId != null;
			        if (shouldExist != exists)
			        {
				        _shortId = shouldExist ? shortId : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializeshortId() { return shortIdSpecified; }
	        public void ResetshortId() { shortIdSpecified = false; }
	        
	        private int? _count;
	        /// <summary>
	        /// Set count and countSpecified on the same instance. Setting count alone also marks it
	        /// present, even when the value is 0.
	        /// </summary>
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
		        set 
		        {
			        bool shouldExist = value;
			        bool exists = _count != null;
			        if (shouldExist != exists)
			        {
				        _count = shouldExist ? count : (int?)null;
			        }
		        }
	        }
		
	        private bool ShouldSerializecount() { return countSpecified; }
	        public void Resetcount() { countSpecified = false; }
	        
	        private global::ProtoBuf.IExtension extensionObject;
	        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}

		/// <summary>
		/// Wrapper message whose only member is the repeated UnitAdd list. It lets CSBattleResult
		/// carry the list as the single optional field 5, which can be null.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="UnitAddArray")]
		public class UnitAddArray : global::ProtoBuf.IExtensible
		{
			public UnitAddArray() {}
	
            /// <summary>
            /// Read-only and created once. An UnitAddArray with an empty list still writes field 5
            /// as an empty nested message, while a null unitAdds writes nothing.
            /// </summary>
            private readonly global::System.Collections.Generic.List<CSBattleResult.UnitAdd> _array = new global::System.Collections.Generic.List<CSBattleResult.UnitAdd>();
            [global::ProtoBuf.ProtoMember(1, Name=@"array", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::System.Collections.Generic.List<CSBattleResult.UnitAdd> array
            {
            	get { return _array; }
            }
      
            /// <summary>
            /// Unknown-field storage for the wrapper. It is created only when protobuf-net asks for
            /// it with createIfMissing set.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		}		
	}
	
}

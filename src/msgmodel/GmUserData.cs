/*
 * Carries twenty-seven optional 32-bit integer values, tags 1 through 27, as a protobuf-net
 * message, with no behaviour beyond storing them and tracking which were set. Each value lives in
 * a nullable field: the public property reads it with 0 as fallback and marks it set on any
 * assignment, the Specified property reports or toggles presence, the private ShouldSerialize
 * method lets the serializer skip unset tags, and Reset clears it. All fields are independent and
 * none is range-checked. Tags the class does not declare are kept in an extension object so they
 * survive a read and rewrite.
 */
namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GmUserData")]
    public class GmUserData : global::ProtoBuf.IExtensible
    {
        public GmUserData() {}
        
        /// <summary>
        /// Null stands for never assigned or absent from the received bytes; the gold property
        /// hides this distinction by yielding 0 either way.
        /// </summary>
        private int? _gold;
        /// <summary>
        /// The binary form carries only the number 1, not the name, so renumbering a tag makes
        /// existing payloads land in the wrong field, while the C# member can be renamed if its
        /// Specified and ShouldSerialize partners are renamed with it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold
        {
            // The fallback 0 is not stored, so test goldSpecified rather than comparing with 0 to
            // know whether a value was set or received.
            get { return _gold ?? default(int); }
            // Any assignment, even 0, makes the field present, so an explicit 0 is written to the
            // wire and read back as set.
            set { _gold = value; }
        }
        /// <summary>
        /// Hidden from designer property grids by Browsable(false); protobuf-net pairs a member
        /// with the Specified suffix to its property by name, alongside the ShouldSerialize method
        /// below.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool goldSpecified
        {
            get { return _gold != null; }
            // Changes state only when the request differs from the current one. Trace: _gold null,
            // set true, the test is true == true, so _gold becomes this.gold, which is 0; _gold 5,
            // set true, the test fails and 5 stays; set false, _gold becomes null.
            set { if (value == (_gold == null)) _gold = value ? this.gold : (int?)null; }
        }
        /// <summary>
        /// Private but found by protobuf-net through reflection; returning false skips tag 1
        /// entirely, so an unset field adds no bytes.
        /// </summary>
        private bool ShouldSerializegold() { return goldSpecified; }
        public void Resetgold() { goldSpecified = false; }
        
        private int? _diamond;
        /// <summary>
        /// TwosComplement writes the value as a plain varint after a one-byte key: diamond 300
        /// becomes 0x10 then 0xAC 0x02, three bytes in all; both ends must use the same format for
        /// this tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond ?? default(int); }
            set { _diamond = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool diamondSpecified
        {
            get { return _diamond != null; }
            set { if (value == (_diamond == null)) _diamond = value ? this.diamond : (int?)null; }
        }
        private bool ShouldSerializediamond() { return diamondSpecified; }
        public void Resetdiamond() { diamondSpecified = false; }
        
        private int? _cup;
        /// <summary>
        /// Serializing an instance on which only cup was assigned writes tag 3 alone; deserializing
        /// those bytes leaves cupSpecified true and every other Specified flag false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int cup
        {
            get { return _cup ?? default(int); }
            set { _cup = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool cupSpecified
        {
            get { return _cup != null; }
            set { if (value == (_cup == null)) _cup = value ? this.cup : (int?)null; }
        }
        private bool ShouldSerializecup() { return cupSpecified; }
        public void Resetcup() { cupSpecified = false; }
        
        private int? _ladderId;
        /// <summary>
        /// Stored as given; this class performs no lookup or validation on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ladderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderId
        {
            get { return _ladderId ?? default(int); }
            set { _ladderId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderIdSpecified
        {
            get { return _ladderId != null; }
            set { if (value == (_ladderId == null)) _ladderId = value ? this.ladderId : (int?)null; }
        }
        private bool ShouldSerializeladderId() { return ladderIdSpecified; }
        public void ResetladderId() { ladderIdSpecified = false; }
        
        private int? _ladderLv;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ladderLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderLv
        {
            get { return _ladderLv ?? default(int); }
            set { _ladderLv = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderLvSpecified
        {
            get { return _ladderLv != null; }
            set { if (value == (_ladderLv == null)) _ladderLv = value ? this.ladderLv : (int?)null; }
        }
        private bool ShouldSerializeladderLv() { return ladderLvSpecified; }
        public void ResetladderLv() { ladderLvSpecified = false; }
        
        private int? _ladderStar;
        /// <summary>
        /// Negative values are accepted; under TwosComplement a value such as -1 is sign-extended
        /// to 64 bits and written as ten varint bytes after its key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ladderStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderStar
        {
            get { return _ladderStar ?? default(int); }
            set { _ladderStar = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderStarSpecified
        {
            get { return _ladderStar != null; }
            set { if (value == (_ladderStar == null)) _ladderStar = value ? this.ladderStar : (int?)null; }
        }
        private bool ShouldSerializeladderStar() { return ladderStarSpecified; }
        public void ResetladderStar() { ladderStarSpecified = false; }
        
        private int? _ladderHighestId;
        /// <summary>
        /// No code ties ladderHighestId and ladderHighestStar to ladderId and ladderStar; keeping a
        /// highest value at or above the current one is left to callers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ladderHighestId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderHighestId
        {
            get { return _ladderHighestId ?? default(int); }
            set { _ladderHighestId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderHighestIdSpecified
        {
            get { return _ladderHighestId != null; }
            set { if (value == (_ladderHighestId == null)) _ladderHighestId = value ? this.ladderHighestId : (int?)null; }
        }
        private bool ShouldSerializeladderHighestId() { return ladderHighestIdSpecified; }
        public void ResetladderHighestId() { ladderHighestIdSpecified = false; }
        
        private int? _ladderHighestStar;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ladderHighestStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderHighestStar
        {
            get { return _ladderHighestStar ?? default(int); }
            set { _ladderHighestStar = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderHighestStarSpecified
        {
            get { return _ladderHighestStar != null; }
            set { if (value == (_ladderHighestStar == null)) _ladderHighestStar = value ? this.ladderHighestStar : (int?)null; }
        }
        private bool ShouldSerializeladderHighestStar() { return ladderHighestStarSpecified; }
        public void ResetladderHighestStar() { ladderHighestStarSpecified = false; }
        
        private int? _fiveKill;
        /// <summary>
        /// The key byte for this tag is 9 &lt;&lt; 3 | 0 = 0x48, the varint wire type being 0; tags
        /// 1 to 15 each fit a single key byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fiveKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fiveKill
        {
            get { return _fiveKill ?? default(int); }
            set { _fiveKill = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool fiveKillSpecified
        {
            get { return _fiveKill != null; }
            set { if (value == (_fiveKill == null)) _fiveKill = value ? this.fiveKill : (int?)null; }
        }
        private bool ShouldSerializefiveKill() { return fiveKillSpecified; }
        public void ResetfiveKill() { fiveKillSpecified = false; }
        
        private int? _legendary;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"legendary", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int legendary
        {
            get { return _legendary ?? default(int); }
            set { _legendary = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool legendarySpecified
        {
            get { return _legendary != null; }
            // Setting legendarySpecified true on an unset field stores 0 and marks it present, so
            // it is then written as tag 10 with value 0.
            set { if (value == (_legendary == null)) _legendary = value ? this.legendary : (int?)null; }
        }
        private bool ShouldSerializelegendary() { return legendarySpecified; }
        public void Resetlegendary() { legendarySpecified = false; }
        
        private int? _pvpTimes;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"pvpTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpTimes
        {
            // Reading an unset counter gives 0, so pvpTimes += 1 on a fresh instance leaves
            // pvpTimes at 1 and pvpTimesSpecified true.
            get { return _pvpTimes ?? default(int); }
            set { _pvpTimes = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool pvpTimesSpecified
        {
            get { return _pvpTimes != null; }
            set { if (value == (_pvpTimes == null)) _pvpTimes = value ? this.pvpTimes : (int?)null; }
        }
        private bool ShouldSerializepvpTimes() { return pvpTimesSpecified; }
        public void ResetpvpTimes() { pvpTimesSpecified = false; }
        
        private int? _pvpChampions;
        /// <summary>
        /// Receiving a payload without tag 12 leaves _pvpChampions null, so the property reads 0
        /// and ShouldSerializepvpChampions returns false when the object is written again.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"pvpChampions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpChampions
        {
            get { return _pvpChampions ?? default(int); }
            set { _pvpChampions = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool pvpChampionsSpecified
        {
            get { return _pvpChampions != null; }
            set { if (value == (_pvpChampions == null)) _pvpChampions = value ? this.pvpChampions : (int?)null; }
        }
        private bool ShouldSerializepvpChampions() { return pvpChampionsSpecified; }
        public void ResetpvpChampions() { pvpChampionsSpecified = false; }
        
        private int? _pvpWins;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"pvpWins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpWins
        {
            get { return _pvpWins ?? default(int); }
            // No bound is kept: pvpWins += 1 at int.MaxValue wraps to int.MinValue in the default
            // unchecked context, and that negative value then takes ten bytes on the wire.
            set { _pvpWins = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool pvpWinsSpecified
        {
            get { return _pvpWins != null; }
            set { if (value == (_pvpWins == null)) _pvpWins = value ? this.pvpWins : (int?)null; }
        }
        private bool ShouldSerializepvpWins() { return pvpWinsSpecified; }
        public void ResetpvpWins() { pvpWinsSpecified = false; }
        
        private int? _maxPvpKilledUsers;
        /// <summary>
        /// Stored independently of pvpKilledUsers at tag 15; nothing here updates this field when
        /// the other changes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxPvpKilledUsers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPvpKilledUsers
        {
            get { return _maxPvpKilledUsers ?? default(int); }
            set { _maxPvpKilledUsers = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool maxPvpKilledUsersSpecified
        {
            get { return _maxPvpKilledUsers != null; }
            set { if (value == (_maxPvpKilledUsers == null)) _maxPvpKilledUsers = value ? this.maxPvpKilledUsers : (int?)null; }
        }
        private bool ShouldSerializemaxPvpKilledUsers() { return maxPvpKilledUsersSpecified; }
        public void ResetmaxPvpKilledUsers() { maxPvpKilledUsersSpecified = false; }
        
        private int? _pvpKilledUsers;
        /// <summary>
        /// Tag 15 is the last one whose key fits in a single byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"pvpKilledUsers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpKilledUsers
        {
            get { return _pvpKilledUsers ?? default(int); }
            set { _pvpKilledUsers = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool pvpKilledUsersSpecified
        {
            get { return _pvpKilledUsers != null; }
            set { if (value == (_pvpKilledUsers == null)) _pvpKilledUsers = value ? this.pvpKilledUsers : (int?)null; }
        }
        private bool ShouldSerializepvpKilledUsers() { return pvpKilledUsersSpecified; }
        public void ResetpvpKilledUsers() { pvpKilledUsersSpecified = false; }
        
        private int? _curPvpStraightNum;
        /// <summary>
        /// From tag 16 on the key needs two bytes, since 16 &lt;&lt; 3 = 128 exceeds the seven bits
        /// of one varint byte; fields 16 to 27 therefore each cost one byte more than fields 1 to
        /// 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"curPvpStraightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curPvpStraightNum
        {
            get { return _curPvpStraightNum ?? default(int); }
            set { _curPvpStraightNum = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool curPvpStraightNumSpecified
        {
            get { return _curPvpStraightNum != null; }
            set { if (value == (_curPvpStraightNum == null)) _curPvpStraightNum = value ? this.curPvpStraightNum : (int?)null; }
        }
        private bool ShouldSerializecurPvpStraightNum() { return curPvpStraightNumSpecified; }
        public void ResetcurPvpStraightNum() { curPvpStraightNumSpecified = false; }
        
        private int? _maxPvpStraightNum;
        /// <summary>
        /// Like the other maximum fields, no comparison with curPvpStraightNum is made on
        /// assignment.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"maxPvpStraightNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPvpStraightNum
        {
            get { return _maxPvpStraightNum ?? default(int); }
            set { _maxPvpStraightNum = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool maxPvpStraightNumSpecified
        {
            get { return _maxPvpStraightNum != null; }
            set { if (value == (_maxPvpStraightNum == null)) _maxPvpStraightNum = value ? this.maxPvpStraightNum : (int?)null; }
        }
        private bool ShouldSerializemaxPvpStraightNum() { return maxPvpStraightNumSpecified; }
        public void ResetmaxPvpStraightNum() { maxPvpStraightNumSpecified = false; }
        
        private int? _maxPvpPoints;
        /// <summary>
        /// Tag 18 with wire type 0 gives 144, written as the two-byte varint key 0x90 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"maxPvpPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxPvpPoints
        {
            get { return _maxPvpPoints ?? default(int); }
            set { _maxPvpPoints = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool maxPvpPointsSpecified
        {
            get { return _maxPvpPoints != null; }
            set { if (value == (_maxPvpPoints == null)) _maxPvpPoints = value ? this.maxPvpPoints : (int?)null; }
        }
        private bool ShouldSerializemaxPvpPoints() { return maxPvpPointsSpecified; }
        public void ResetmaxPvpPoints() { maxPvpPointsSpecified = false; }
        
        private int? _pvpAccPoints;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"pvpAccPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pvpAccPoints
        {
            // Reading pvpAccPoints on an unset field does not set it; pvpAccPointsSpecified stays
            // false.
            get { return _pvpAccPoints ?? default(int); }
            set { _pvpAccPoints = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool pvpAccPointsSpecified
        {
            get { return _pvpAccPoints != null; }
            set { if (value == (_pvpAccPoints == null)) _pvpAccPoints = value ? this.pvpAccPoints : (int?)null; }
        }
        private bool ShouldSerializepvpAccPoints() { return pvpAccPointsSpecified; }
        public void ResetpvpAccPoints() { pvpAccPointsSpecified = false; }
        
        private int? _survivalModeTimes;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"survivalModeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int survivalModeTimes
        {
            get { return _survivalModeTimes ?? default(int); }
            set { _survivalModeTimes = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool survivalModeTimesSpecified
        {
            get { return _survivalModeTimes != null; }
            set { if (value == (_survivalModeTimes == null)) _survivalModeTimes = value ? this.survivalModeTimes : (int?)null; }
        }
        private bool ShouldSerializesurvivalModeTimes() { return survivalModeTimesSpecified; }
        /// <summary>
        /// After survivalModeTimes = 4 followed by this call, the getter returns 0 and tag 20 is
        /// omitted from the output.
        /// </summary>
        public void ResetsurvivalModeTimes() { survivalModeTimesSpecified = false; }
        
        private int? _eatChickenTimes;
        /// <summary>
        /// Zero is a legal explicit value: assigning 0 makes eatChickenTimesSpecified true, and the
        /// output then holds tag 21 as three bytes, key 0xA8 0x01 and value 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"eatChickenTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int eatChickenTimes
        {
            get { return _eatChickenTimes ?? default(int); }
            set { _eatChickenTimes = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool eatChickenTimesSpecified
        {
            get { return _eatChickenTimes != null; }
            set { if (value == (_eatChickenTimes == null)) _eatChickenTimes = value ? this.eatChickenTimes : (int?)null; }
        }
        private bool ShouldSerializeeatChickenTimes() { return eatChickenTimesSpecified; }
        public void ReseteatChickenTimes() { eatChickenTimesSpecified = false; }
        
        private int? _curChickenScore;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"curChickenScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curChickenScore
        {
            get { return _curChickenScore ?? default(int); }
            set { _curChickenScore = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool curChickenScoreSpecified
        {
            get { return _curChickenScore != null; }
            // Passing the current state is a no-op: with curChickenScore 12, setting
            // curChickenScoreSpecified true keeps 12 rather than resetting it to 0.
            set { if (value == (_curChickenScore == null)) _curChickenScore = value ? this.curChickenScore : (int?)null; }
        }
        private bool ShouldSerializecurChickenScore() { return curChickenScoreSpecified; }
        public void ResetcurChickenScore() { curChickenScoreSpecified = false; }
        
        private int? _maxChickenScore;
        /// <summary>
        /// Independent of curChickenScore; the two are set, cleared and serialized separately.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"maxChickenScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxChickenScore
        {
            get { return _maxChickenScore ?? default(int); }
            set { _maxChickenScore = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool maxChickenScoreSpecified
        {
            get { return _maxChickenScore != null; }
            set { if (value == (_maxChickenScore == null)) _maxChickenScore = value ? this.maxChickenScore : (int?)null; }
        }
        private bool ShouldSerializemaxChickenScore() { return maxChickenScoreSpecified; }
        public void ResetmaxChickenScore() { maxChickenScoreSpecified = false; }
        
        private int? _likesNum;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"likesNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int likesNum
        {
            get { return _likesNum ?? default(int); }
            set { _likesNum = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool likesNumSpecified
        {
            get { return _likesNum != null; }
            set { if (value == (_likesNum == null)) _likesNum = value ? this.likesNum : (int?)null; }
        }
        private bool ShouldSerializelikesNum() { return likesNumSpecified; }
        /// <summary>
        /// Calling this and assigning false to likesNumSpecified are interchangeable; each leaves
        /// _likesNum null.
        /// </summary>
        public void ResetlikesNum() { likesNumSpecified = false; }
        
        private int? _guideVar;
        /// <summary>
        /// Tag 25 carries an int in the same varint format as the rest; this class passes the value
        /// through without interpreting it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"guideVar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guideVar
        {
            get { return _guideVar ?? default(int); }
            set { _guideVar = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool guideVarSpecified
        {
            get { return _guideVar != null; }
            set { if (value == (_guideVar == null)) _guideVar = value ? this.guideVar : (int?)null; }
        }
        private bool ShouldSerializeguideVar() { return guideVarSpecified; }
        public void ResetguideVar() { guideVarSpecified = false; }
        
        private int? _curRedBagCount;
        /// <summary>
        /// Values up to 127 take one byte after the two-byte key 0xD0 0x01 for tag 26, so a count
        /// of 5 costs three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"curRedBagCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curRedBagCount
        {
            get { return _curRedBagCount ?? default(int); }
            set { _curRedBagCount = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool curRedBagCountSpecified
        {
            get { return _curRedBagCount != null; }
            set { if (value == (_curRedBagCount == null)) _curRedBagCount = value ? this.curRedBagCount : (int?)null; }
        }
        private bool ShouldSerializecurRedBagCount() { return curRedBagCountSpecified; }
        public void ResetcurRedBagCount() { curRedBagCountSpecified = false; }
        
        private int? _curRemainCount;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"curRemainCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curRemainCount
        {
            get { return _curRemainCount ?? default(int); }
            set { _curRemainCount = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool curRemainCountSpecified
        {
            get { return _curRemainCount != null; }
            // Setting false on a present curRemainCount discards its value; setting true
            // afterwards brings back 0, not the old number.
            set { if (value == (_curRemainCount == null)) _curRemainCount = value ? this.curRemainCount : (int?)null; }
        }
        /// <summary>
        /// Returns curRemainCountSpecified, so the last declared tag, 27, is written only when a
        /// value has been set.
        /// </summary>
        private bool ShouldSerializecurRemainCount() { return curRemainCountSpecified; }
        public void ResetcurRemainCount() { curRemainCountSpecified = false; }
        
        /// <summary>
        /// Holds fields whose tags this class does not declare, such as a tag 28 in incoming bytes,
        /// so they can be kept when the object is written again; it stays null until requested with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through an IExtensible reference;
        /// passing the field by ref lets the helper create and store the extension on first demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
}

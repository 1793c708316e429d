/*
 * Holds one AI behaviour configuration record that protobuf-net reads and writes by the tag
 * numbers on its properties. Its tunables fall into groups for eating and wandering, resting,
 * seeking, fighting, formations, three skill kinds, escaping, and reviving or changing king and
 * unit. Scalar properties are plain backing-field accessors, while the five list properties expose
 * read-only lists that decoding fills in place. GetSkillParam picks one of the three skill setting
 * groups from a skill's aiType, typeEnum views the stored type as AiType, and GetKingList turns
 * kingList ids into king short ids through ProtoItemManager. Wire fields with no matching tag are
 * kept in the extension object, so they survive a read-write round trip.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
using obneto.game.tcp.pro;
namespace obneto.game.model
{
    /// <summary>
    /// Serializable lets the runtime's own serializers walk the private fields as well. The
    /// ProtoContract Name fixes the message name at IAi, whatever the CLR type is later called.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IAi")]
    public class IAi : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields match the properties one for one, and no setter validates anything.
        /// Whatever the decoder or a caller assigns is kept as is, including negative ranges, times
        /// or rates.
        /// </summary>
        private string _id;
        private int _shortId;
        private string _name;
        private int _type;
        private bool _isGuide;
        private int _guideCount;
        private long _mustEatRange;
        private long _configHunRange;
        /// <summary>
        /// Readonly and created empty, so the getter never returns null. protobuf-net appends
        /// decoded items to this same instance, so decoding into an object that already holds items
        /// adds to them rather than replacing them.
        /// </summary>
        private readonly List<string> _findHunType = new List<string>
        {
        };
        /// <summary>
        /// The find settings read with the findHunType list above and findHunMaxScore below. This
        /// class only stores them and applies no relation between radius, refresh time and rate.
        /// </summary>
        private long _findHunRadius;
        private long _findHunRefreshTime;
        private long _findHunEmojiRate;
        private long _moveRandomRange;
        /// <summary>
        /// Min and Max pairs such as this one are stored independently. The class keeps no ordering
        /// between them, so any range rule belongs to the code that reads them.
        /// </summary>
        private long _moveRandomRefreshTimeMin;
        private long _moveRandomRefreshTimeMax;
        private int _findHunMaxScore;
        private long _eatInterval;
        /// <summary>
        /// restType and restFormation are ints and restTime is a long. They are raw numbers here,
        /// with no enum view like typeEnum.
        /// </summary>
        private int _restType;
        private long _restTime;
        private int _restFormation;
        /// <summary>
        /// seekNeedScore and fightNeedScore are ints, while the seek and fight score bounds beside
        /// them are longs. Code comparing them mixes the two widths.
        /// </summary>
        private int _seekNeedScore;
        private long _seekRange;
        private long _seekScoreMin;
        private long _seekScoreMax;
        private long _seekRefreshTime;
        private long _seekIntervalMin;
        private long _seekIntervalMax;
        private long _seekKingRate;
        private long _meetRange;
        private long _fightRefreshTime;
        private long _focusKingRate;
        private long _focusKingInterval;
        /// <summary>
        /// The fight group holds a score threshold, score, time and interval bounds, and two emoji
        /// rates. Each value is a separate required tag on the wire.
        /// </summary>
        private int _fightNeedScore;
        private long _fightScoreMin;
        private long _fightScoreMax;
        private long _fightEmojiRate;
        private long _killEmojiRate;
        private long _fightTimeMin;
        private long _fightTimeMax;
        private long _fightIntervalMin;
        private long _fightIntervalMax;
        private long _formationRate;
        /// <summary>
        /// Repeated long values are written one varint per element, unpacked, because the attribute
        /// sets no IsPacked. Like the other lists it is never null and is filled in place on
        /// decode.
        /// </summary>
        private readonly List<long> _formationSelectRate = new List<long>
        {
        };
        private long _formationIntervalMin;
        private long _formationIntervalMax;
        private long _formationHoldTimeMin;
        private long _formationHoldTimeMax;
        /// <summary>
        /// The three skill groups (assist, attack, defend) each hold policy, range, rate, interval
        /// and param. GetSkillParam reads them in exactly those five slots, so adding a field to
        /// one group means updating that switch as well.
        /// </summary>
        private int _assistSkillPolicy;
        private long _assistSkillRange;
        private long _assistSkillRate;
        private long _assistSkillInterval;
        private long _assistSkillParam;
        private int _attackSkillPolicy;
        private long _attackSkillRange;
        private long _attackSkillRate;
        private long _attackSkillInterval;
        private long _attackSkillParam;
        private int _defendSkillPolicy;
        private long _defendSkillRange;
        private long _defendSkillRate;
        private long _defendSkillInterval;
        private long _defendSkillParam;
        /// <summary>
        /// The escape group mixes thresholds (score, score with hp, hp), timing (judge interval,
        /// refresh time), an emoji rate, an angle and distance and fog time bounds. None are read
        /// by this class.
        /// </summary>
        private long _escapeRange;
        private long _escapeScoreMin;
        private long _escapeScoreHpMin;
        private long _escapeHpMin;
        private long _escapeRate;
        private long _escapeJudgeInterval;
        private long _escapeRefreshTime;
        private long _escapeEmojiRate;
        private long _escapeAngle;
        private long _escapeDistanceMin;
        private long _escapeDistanceMax;
        private long _escapeFogTimeMin;
        private long _escapeFogTimeMax;
        /// <summary>
        /// kingList, unitList and skinList are string id lists. Only kingList is resolved here,
        /// through GetKingList.
        /// </summary>
        private readonly List<string> _kingList = new List<string>
        {
        };
        private readonly List<string> _unitList = new List<string>
        {
        };
        /// <summary>
        /// Revive bounds and the two change rates are plain longs that this class only stores.
        /// </summary>
        private long _reviveTimeMin;
        private long _reviveTimeMax;
        private long _changeKingRate;
        private long _changeUnitRate;
        private readonly List<string> _skinList = new List<string>
        {
        };
        /// <summary>
        /// Starts null. The Extensible helper creates it only when GetExtensionObject is called
        /// with createIfMissing true. Once created, it holds fields the decoder met that match no
        /// tag here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this member even when it holds its default value.
        /// Tag numbers are wire identifiers, so changing any of them makes existing encoded data
        /// decode into the wrong member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// TwosComplement writes the value as a plain varint. A negative value therefore takes ten
        /// bytes on the wire rather than a short encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Raw int as stored on the wire. typeEnum gives the AiType view without changing what is
        /// serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// A bool with DataFormat.Default is written as a varint of 0 or 1. Being required, false
        /// is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"isGuide", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isGuide
        {
            get { return _isGuide; }
            set { _isGuide = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"guideCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guideCount
        {
            get { return _guideCount; }
            set { _guideCount = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"mustEatRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long mustEatRange
        {
            get { return _mustEatRange; }
            set { _mustEatRange = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"configHunRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long configHunRange
        {
            get { return _configHunRange; }
            set { _configHunRange = value; }
        }

        /// <summary>
        /// Repeated members carry no IsRequired, and an empty list writes nothing. No setter is
        /// needed because the decoder adds to the list this getter returns.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, Name = @"findHunType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> findHunType
        {
            get { return _findHunType; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"findHunRadius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long findHunRadius
        {
            get { return _findHunRadius; }
            set { _findHunRadius = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"findHunRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long findHunRefreshTime
        {
            get { return _findHunRefreshTime; }
            set { _findHunRefreshTime = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"findHunEmojiRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long findHunEmojiRate
        {
            get { return _findHunEmojiRate; }
            set { _findHunEmojiRate = value; }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"moveRandomRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moveRandomRange
        {
            get { return _moveRandomRange; }
            set { _moveRandomRange = value; }
        }

        /// <summary>
        /// Both bounds are required, so a record always carries the pair even when one side is
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"moveRandomRefreshTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moveRandomRefreshTimeMin
        {
            get { return _moveRandomRefreshTimeMin; }
            set { _moveRandomRefreshTimeMin = value; }
        }

        [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"moveRandomRefreshTimeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moveRandomRefreshTimeMax
        {
            get { return _moveRandomRefreshTimeMax; }
            set { _moveRandomRefreshTimeMax = value; }
        }

        /// <summary>
        /// An int, unlike most numeric settings here, which are long. A value decoded into it must
        /// fit 32 bits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"findHunMaxScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int findHunMaxScore
        {
            get { return _findHunMaxScore; }
            set { _findHunMaxScore = value; }
        }

        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"eatInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long eatInterval
        {
            get { return _eatInterval; }
            set { _eatInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"restType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int restType
        {
            get { return _restType; }
            set { _restType = value; }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"restTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long restTime
        {
            get { return _restTime; }
            set { _restTime = value; }
        }

        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"restFormation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int restFormation
        {
            get { return _restFormation; }
            set { _restFormation = value; }
        }

        /// <summary>
        /// An int threshold; compare with seekScoreMin and seekScoreMax, which are long.
        /// </summary>
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"seekNeedScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int seekNeedScore
        {
            get { return _seekNeedScore; }
            set { _seekNeedScore = value; }
        }

        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"seekRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekRange
        {
            get { return _seekRange; }
            set { _seekRange = value; }
        }

        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"seekScoreMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekScoreMin
        {
            get { return _seekScoreMin; }
            set { _seekScoreMin = value; }
        }

        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"seekScoreMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekScoreMax
        {
            get { return _seekScoreMax; }
            set { _seekScoreMax = value; }
        }

        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"seekRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekRefreshTime
        {
            get { return _seekRefreshTime; }
            set { _seekRefreshTime = value; }
        }

        [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name = @"seekIntervalMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekIntervalMin
        {
            get { return _seekIntervalMin; }
            set { _seekIntervalMin = value; }
        }

        [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name = @"seekIntervalMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekIntervalMax
        {
            get { return _seekIntervalMax; }
            set { _seekIntervalMax = value; }
        }

        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"seekKingRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long seekKingRate
        {
            get { return _seekKingRate; }
            set { _seekKingRate = value; }
        }

        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"meetRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long meetRange
        {
            get { return _meetRange; }
            set { _meetRange = value; }
        }

        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = @"fightRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightRefreshTime
        {
            get { return _fightRefreshTime; }
            set { _fightRefreshTime = value; }
        }

        [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = @"focusKingRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long focusKingRate
        {
            get { return _focusKingRate; }
            set { _focusKingRate = value; }
        }

        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"focusKingInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long focusKingInterval
        {
            get { return _focusKingInterval; }
            set { _focusKingInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name = @"fightNeedScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fightNeedScore
        {
            get { return _fightNeedScore; }
            set { _fightNeedScore = value; }
        }

        [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name = @"fightScoreMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightScoreMin
        {
            get { return _fightScoreMin; }
            set { _fightScoreMin = value; }
        }

        [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name = @"fightScoreMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightScoreMax
        {
            get { return _fightScoreMax; }
            set { _fightScoreMax = value; }
        }

        [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name = @"fightEmojiRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightEmojiRate
        {
            get { return _fightEmojiRate; }
            set { _fightEmojiRate = value; }
        }

        [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name = @"killEmojiRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long killEmojiRate
        {
            get { return _killEmojiRate; }
            set { _killEmojiRate = value; }
        }

        [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name = @"fightTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightTimeMin
        {
            get { return _fightTimeMin; }
            set { _fightTimeMin = value; }
        }

        [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name = @"fightTimeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightTimeMax
        {
            get { return _fightTimeMax; }
            set { _fightTimeMax = value; }
        }

        [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name = @"fightIntervalMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightIntervalMin
        {
            get { return _fightIntervalMin; }
            set { _fightIntervalMin = value; }
        }

        [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name = @"fightIntervalMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fightIntervalMax
        {
            get { return _fightIntervalMax; }
            set { _fightIntervalMax = value; }
        }

        [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name = @"formationRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long formationRate
        {
            get { return _formationRate; }
            set { _formationRate = value; }
        }

        /// <summary>
        /// Returns the live list, so callers that add or remove items change this record and what
        /// it will serialize next.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, Name = @"formationSelectRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<long> formationSelectRate
        {
            get { return _formationSelectRate; }
        }

        [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name = @"formationIntervalMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long formationIntervalMin
        {
            get { return _formationIntervalMin; }
            set { _formationIntervalMin = value; }
        }

        [global::ProtoBuf.ProtoMember(52, IsRequired = true, Name = @"formationIntervalMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long formationIntervalMax
        {
            get { return _formationIntervalMax; }
            set { _formationIntervalMax = value; }
        }

        [global::ProtoBuf.ProtoMember(53, IsRequired = true, Name = @"formationHoldTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long formationHoldTimeMin
        {
            get { return _formationHoldTimeMin; }
            set { _formationHoldTimeMin = value; }
        }

        [global::ProtoBuf.ProtoMember(54, IsRequired = true, Name = @"formationHoldTimeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long formationHoldTimeMax
        {
            get { return _formationHoldTimeMax; }
            set { _formationHoldTimeMax = value; }
        }

        /// <summary>
        /// Stored as int and cast to AiSkillPolicy only in GetSkillParam. The five assist members
        /// are returned there for AiSkillType.Assist.
        /// </summary>
        [global::ProtoBuf.ProtoMember(56, IsRequired = true, Name = @"assistSkillPolicy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int assistSkillPolicy
        {
            get { return _assistSkillPolicy; }
            set { _assistSkillPolicy = value; }
        }

        [global::ProtoBuf.ProtoMember(57, IsRequired = true, Name = @"assistSkillRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long assistSkillRange
        {
            get { return _assistSkillRange; }
            set { _assistSkillRange = value; }
        }

        [global::ProtoBuf.ProtoMember(58, IsRequired = true, Name = @"assistSkillRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long assistSkillRate
        {
            get { return _assistSkillRate; }
            set { _assistSkillRate = value; }
        }

        [global::ProtoBuf.ProtoMember(59, IsRequired = true, Name = @"assistSkillInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long assistSkillInterval
        {
            get { return _assistSkillInterval; }
            set { _assistSkillInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(60, IsRequired = true, Name = @"assistSkillParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long assistSkillParam
        {
            get { return _assistSkillParam; }
            set { _assistSkillParam = value; }
        }

        /// <summary>
        /// The five attack members are returned by GetSkillParam for AiSkillType.Attack.
        /// </summary>
        [global::ProtoBuf.ProtoMember(61, IsRequired = true, Name = @"attackSkillPolicy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackSkillPolicy
        {
            get { return _attackSkillPolicy; }
            set { _attackSkillPolicy = value; }
        }

        [global::ProtoBuf.ProtoMember(62, IsRequired = true, Name = @"attackSkillRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackSkillRange
        {
            get { return _attackSkillRange; }
            set { _attackSkillRange = value; }
        }

        [global::ProtoBuf.ProtoMember(63, IsRequired = true, Name = @"attackSkillRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackSkillRate
        {
            get { return _attackSkillRate; }
            set { _attackSkillRate = value; }
        }

        [global::ProtoBuf.ProtoMember(64, IsRequired = true, Name = @"attackSkillInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackSkillInterval
        {
            get { return _attackSkillInterval; }
            set { _attackSkillInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(65, IsRequired = true, Name = @"attackSkillParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackSkillParam
        {
            get { return _attackSkillParam; }
            set { _attackSkillParam = value; }
        }

        /// <summary>
        /// The five defend members are what GetSkillParam returns for AiSkillType.SaveLife. A
        /// renamed enum member must keep pointing at this group.
        /// </summary>
        [global::ProtoBuf.ProtoMember(66, IsRequired = true, Name = @"defendSkillPolicy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defendSkillPolicy
        {
            get { return _defendSkillPolicy; }
            set { _defendSkillPolicy = value; }
        }

        [global::ProtoBuf.ProtoMember(67, IsRequired = true, Name = @"defendSkillRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defendSkillRange
        {
            get { return _defendSkillRange; }
            set { _defendSkillRange = value; }
        }

        [global::ProtoBuf.ProtoMember(68, IsRequired = true, Name = @"defendSkillRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defendSkillRate
        {
            get { return _defendSkillRate; }
            set { _defendSkillRate = value; }
        }

        [global::ProtoBuf.ProtoMember(69, IsRequired = true, Name = @"defendSkillInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defendSkillInterval
        {
            get { return _defendSkillInterval; }
            set { _defendSkillInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(70, IsRequired = true, Name = @"defendSkillParam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long defendSkillParam
        {
            get { return _defendSkillParam; }
            set { _defendSkillParam = value; }
        }

        /// <summary>
        /// First of the escape settings. Together with those that follow, they are independent
        /// required longs with no constraint between them here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(72, IsRequired = true, Name = @"escapeRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeRange
        {
            get { return _escapeRange; }
            set { _escapeRange = value; }
        }

        [global::ProtoBuf.ProtoMember(73, IsRequired = true, Name = @"escapeScoreMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeScoreMin
        {
            get { return _escapeScoreMin; }
            set { _escapeScoreMin = value; }
        }

        [global::ProtoBuf.ProtoMember(74, IsRequired = true, Name = @"escapeScoreHpMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeScoreHpMin
        {
            get { return _escapeScoreHpMin; }
            set { _escapeScoreHpMin = value; }
        }

        [global::ProtoBuf.ProtoMember(75, IsRequired = true, Name = @"escapeHpMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeHpMin
        {
            get { return _escapeHpMin; }
            set { _escapeHpMin = value; }
        }

        [global::ProtoBuf.ProtoMember(76, IsRequired = true, Name = @"escapeRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeRate
        {
            get { return _escapeRate; }
            set { _escapeRate = value; }
        }

        [global::ProtoBuf.ProtoMember(77, IsRequired = true, Name = @"escapeJudgeInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeJudgeInterval
        {
            get { return _escapeJudgeInterval; }
            set { _escapeJudgeInterval = value; }
        }

        [global::ProtoBuf.ProtoMember(78, IsRequired = true, Name = @"escapeRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeRefreshTime
        {
            get { return _escapeRefreshTime; }
            set { _escapeRefreshTime = value; }
        }

        [global::ProtoBuf.ProtoMember(79, IsRequired = true, Name = @"escapeEmojiRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeEmojiRate
        {
            get { return _escapeEmojiRate; }
            set { _escapeEmojiRate = value; }
        }

        [global::ProtoBuf.ProtoMember(80, IsRequired = true, Name = @"escapeAngle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeAngle
        {
            get { return _escapeAngle; }
            set { _escapeAngle = value; }
        }

        [global::ProtoBuf.ProtoMember(81, IsRequired = true, Name = @"escapeDistanceMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeDistanceMin
        {
            get { return _escapeDistanceMin; }
            set { _escapeDistanceMin = value; }
        }

        [global::ProtoBuf.ProtoMember(82, IsRequired = true, Name = @"escapeDistanceMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeDistanceMax
        {
            get { return _escapeDistanceMax; }
            set { _escapeDistanceMax = value; }
        }

        [global::ProtoBuf.ProtoMember(84, IsRequired = true, Name = @"escapeFogTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeFogTimeMin
        {
            get { return _escapeFogTimeMin; }
            set { _escapeFogTimeMin = value; }
        }

        [global::ProtoBuf.ProtoMember(85, IsRequired = true, Name = @"escapeFogTimeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long escapeFogTimeMax
        {
            get { return _escapeFogTimeMax; }
            set { _escapeFogTimeMax = value; }
        }

        /// <summary>
        /// Ids that GetKingList resolves to IKing records. Their order is kept there, and ids that
        /// resolve to nothing are dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(87, Name = @"kingList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> kingList
        {
            get { return _kingList; }
        }

        /// <summary>
        /// Returned as the live list, like every other list member. No method here resolves these
        /// ids.
        /// </summary>
        [global::ProtoBuf.ProtoMember(88, Name = @"unitList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> unitList
        {
            get { return _unitList; }
        }

        [global::ProtoBuf.ProtoMember(89, IsRequired = true, Name = @"reviveTimeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long reviveTimeMin
        {
            get { return _reviveTimeMin; }
            set { _reviveTimeMin = value; }
        }

        [global::ProtoBuf.ProtoMember(90, IsRequired = true, Name = @"reviveTimeMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long reviveTimeMax
        {
            get { return _reviveTimeMax; }
            set { _reviveTimeMax = value; }
        }

        [global::ProtoBuf.ProtoMember(91, IsRequired = true, Name = @"changeKingRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long changeKingRate
        {
            get { return _changeKingRate; }
            set { _changeKingRate = value; }
        }

        [global::ProtoBuf.ProtoMember(92, IsRequired = true, Name = @"changeUnitRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long changeUnitRate
        {
            get { return _changeUnitRate; }
            set { _changeUnitRate = value; }
        }

        /// <summary>
        /// Last tag of the record. A new member needs a tag number not already used here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(93, Name = @"skinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> skinList
        {
            get { return _skinList; }
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference.
        /// protobuf-net's Extensible helper creates the holder when createIfMissing is true and
        /// otherwise returns whatever is already stored.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Routes a skill to one of three setting groups by casting iSkill.aiType to AiSkillType.
        /// Assist yields the assist values, Attack the attack values and SaveLife the defend
        /// values, each returning true. Any other aiType, including numbers with no enum member,
        /// gives policy Cd, zeros and false, so callers should test the result before using the
        /// outputs. iSkill is read at once and must not be null.
        /// </summary>
        public bool GetSkillParam(ISkill iSkill, out AiSkillPolicy policy, out long range, out long rate, out long interval, out long param)
        {
            // Example: an aiType equal to AiSkillType.Attack returns attackSkillPolicy cast to
            // AiSkillPolicy, then attackSkillRange, Rate, Interval and Param unchanged, and true.
            switch ((AiSkillType)iSkill.aiType)
            {
                case AiSkillType.Assist:
                    // The cast from int does not check that the number names a defined
                    // AiSkillPolicy member.
                    policy = (AiSkillPolicy)assistSkillPolicy;
                    range = assistSkillRange;
                    rate = assistSkillRate;
                    interval = assistSkillInterval;
                    param = assistSkillParam;
                    return true;
                case AiSkillType.Attack:
                    policy = (AiSkillPolicy)attackSkillPolicy;
                    range = attackSkillRange;
                    rate = attackSkillRate;
                    interval = attackSkillInterval;
                    param = attackSkillParam;
                    return true;
                // SaveLife maps to the defend fields; no other case reads them.
                case AiSkillType.SaveLife:
                    policy = (AiSkillPolicy)defendSkillPolicy;
                    range = defendSkillRange;
                    rate = defendSkillRate;
                    interval = defendSkillInterval;
                    param = defendSkillParam;
                    return true;
                // Every out parameter is assigned here too, as C# requires on each return path. Cd
                // and zeros are fixed fallbacks, not values from this record.
                default:
                    policy = AiSkillPolicy.Cd;
                    range = 0;
                    rate = 0;
                    interval = 0;
                    param = 0;
                    return false;


            }
        }

        /// <summary>
        /// Read-only AiType view of type. It has no ProtoMember attribute, so it is never
        /// serialized, and the cast does not check that type names a defined member.
        /// </summary>
        public AiType typeEnum
        {
            get { return (AiType)type; }
        }

        /// <summary>
        /// Fills a list the caller owns instead of returning a new one, so one list can be reused
        /// across calls; list must not be null. Each kingList id is looked up with
        /// ProtoItemManager.getIItem&lt;IKing&gt;, and each found record adds its shortId, in
        /// kingList order. Example: kingList [a, b, a] where b finds nothing yields [shortId of a,
        /// shortId of a]; duplicates are kept and misses skipped.
        /// </summary>
        public void GetKingList(List<int> list)
        {
            // Clearing first makes the result reflect only this record, even when the caller
            // passes a list filled by an earlier call or by another record.
            list.Clear();
            for (var i = 0; i < kingList.Count; i++)
            {
                var kingItem = ProtoItemManager.getIItem<IKing>(kingList[i]);
                // A failed lookup is skipped rather than raised, so the output can be shorter than
                // kingList, or empty.
                if (kingItem != null)
                {
                    list.Add(kingItem.shortId);
                }
            }
        }


    }
}

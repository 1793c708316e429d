/*
 * Protobuf-net message describing one battle scene through 44 numbered fields. They cover identity
 * and assets, map width, timers, player and unit caps, win rules, soul and box settings,
 * level-down timing, speed-up values, timed notices, a fog rectangle with movement and damage, and
 * AI edge bounds. Every field except the two notice lists is required. Three helper properties sit
 * on top: typeEnum and winTypeEnum cast the raw ints, and prefabPath builds and caches an asset
 * name from prefab.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>战斗场景 (关卡); long 字段为定点数 (16 位小数), battleTime/levelDownTime 为秒</summary>
    [ProtoBuf.ProtoContract(Name="IScene")]
    [System.Serializable()]
    public class IScene : IExtensible
    {
        
        /// <summary>
        /// Backing fields in proto field order. The two lists are readonly and start empty; the
        /// rest hold C# defaults until decoded.
        /// </summary>
        private string _id;
        private int _shortId;
        private int _type;
        private string _prefab;
        private string _mapView;
        private long _mapWidth;
        private int _battleTime;
        private long _openTime;
        private int _playerMax;
        private int _unitMax;
        private int _winType;
        private int _winParam;
        private int _soulMaxCount;
        private int _soulScoreAdd;
        private bool _isSpawnSoul;
        private int _boxMaxCount;
        private bool _isShowBox;
        private bool _isShowKing;
        private int _showFirstEffectScoreMin;
        private int _deathAddScoreType;
        private long _dropRate;
        private bool _isUnitLevelup;
        private bool _isUnitRecovery;
        private int _levelDownTime;
        private int _levelDownTimeStep;
        private int _levelDownLevelStep;
        private long _leftTimeAllSpeedUp;
        private long _valueSpeedUp;
        /// <summary>
        /// The lists have no setter, so protobuf-net appends decoded entries into these instances.
        /// </summary>
        private readonly List<long> _noticeTime = new List<long>();
        private readonly List<string> _noticeContent = new List<string>();
        private bool _isHaveFog;
        private long _fogLeftX;
        private long _fogRightX;
        private long _fogTopY;
        private long _fogDownY;
        private long _fogMoveX;
        private long _fogMoveY;
        private long _fogSpeedUpTime;
        private long _fogDamage;
        private long _fogDamageP;
        private long _aiLeftEdgeX;
        private long _aiRightEdgeX;
        private long _aiTopEdgeY;
        private long _aiDownEdgeY;
        /// <summary>
        /// Holds fields this contract does not know, so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        
        /// <summary>
        /// Required string key, sent length-delimited; protobuf-net writes it on every encode.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=ProtoBuf.DataFormat.Default)]
        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        /// <summary>
        /// Integer companion to id. TwosComplement writes it as a plain varint, so any negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="shortId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get
            {
                return this._shortId;
            }
            set
            {
                this._shortId = value;
            }
        }
        
        /// <summary>
        /// Raw number behind typeEnum; decoding accepts any int, whether or not ISceneType names
        /// it.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        
        /// <summary>
        /// Feeds prefabPath; a null or empty prefab leaves prefabPath null.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="prefab", DataFormat=ProtoBuf.DataFormat.Default)]
        public string prefab
        {
            get
            {
                return this._prefab;
            }
            set
            {
                this._prefab = value;
            }
        }
        
        /// <summary>
        /// A second asset string, stored as given; nothing in this class turns it into an
        /// AssetName.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="mapView", DataFormat=ProtoBuf.DataFormat.Default)]
        public string mapView
        {
            get
            {
                return this._mapView;
            }
            set
            {
                this._mapView = value;
            }
        }
        
        /// <summary>
        /// Fixed point with 16 fractional bits, so a width of 20.5 is stored as 20.5 × 65536 =
        /// 1343488.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="mapWidth", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long mapWidth
        {
            get
            {
                return this._mapWidth;
            }
            set
            {
                this._mapWidth = value;
            }
        }
        
        /// <summary>
        /// Whole seconds as an int, so 180 stands for three minutes; unlike the long fields it has
        /// no fractional bits.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="battleTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int battleTime
        {
            get
            {
                return this._battleTime;
            }
            set
            {
                this._battleTime = value;
            }
        }
        
        /// <summary>
        /// A long, and so fixed point: 65536 reads as 1 and 3276800 as 50.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="openTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long openTime
        {
            get
            {
                return this._openTime;
            }
            set
            {
                this._openTime = value;
            }
        }
        
        /// <summary>
        /// Plain int cap; being required, it is written even when 0.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="playerMax", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int playerMax
        {
            get
            {
                return this._playerMax;
            }
            set
            {
                this._playerMax = value;
            }
        }
        
        /// <summary>
        /// Plain int like playerMax. Each has its own field number, so reordering them in code does
        /// not change the wire format.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="unitMax", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int unitMax
        {
            get
            {
                return this._unitMax;
            }
            set
            {
                this._unitMax = value;
            }
        }
        
        /// <summary>
        /// Raw number behind winTypeEnum, cast with no range check.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired=true, Name="winType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int winType
        {
            get
            {
                return this._winType;
            }
            set
            {
                this._winType = value;
            }
        }
        
        /// <summary>
        /// Plain int stored next to winType; this class gives it no typed view.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired=true, Name="winParam", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int winParam
        {
            get
            {
                return this._winParam;
            }
            set
            {
                this._winParam = value;
            }
        }
        
        /// <summary>
        /// Int count; soulScoreAdd after it is also a plain int, not fixed point.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired=true, Name="soulMaxCount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int soulMaxCount
        {
            get
            {
                return this._soulMaxCount;
            }
            set
            {
                this._soulMaxCount = value;
            }
        }
        
        [ProtoBuf.ProtoMember(14, IsRequired=true, Name="soulScoreAdd", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int soulScoreAdd
        {
            get
            {
                return this._soulScoreAdd;
            }
            set
            {
                this._soulScoreAdd = value;
            }
        }
        
        /// <summary>
        /// Bool written as varint 0 or 1; being required, false is written too.
        /// </summary>
        [ProtoBuf.ProtoMember(15, IsRequired=true, Name="isSpawnSoul", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isSpawnSoul
        {
            get
            {
                return this._isSpawnSoul;
            }
            set
            {
                this._isSpawnSoul = value;
            }
        }
        
        /// <summary>
        /// Plain int count, independent of the isShowBox switch that follows.
        /// </summary>
        [ProtoBuf.ProtoMember(16, IsRequired=true, Name="boxMaxCount", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int boxMaxCount
        {
            get
            {
                return this._boxMaxCount;
            }
            set
            {
                this._boxMaxCount = value;
            }
        }
        
        [ProtoBuf.ProtoMember(17, IsRequired=true, Name="isShowBox", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isShowBox
        {
            get
            {
                return this._isShowBox;
            }
            set
            {
                this._isShowBox = value;
            }
        }
        
        /// <summary>
        /// Bool switch, written whether it is true or false.
        /// </summary>
        [ProtoBuf.ProtoMember(18, IsRequired=true, Name="isShowKing", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isShowKing
        {
            get
            {
                return this._isShowKing;
            }
            set
            {
                this._isShowKing = value;
            }
        }
        
        /// <summary>
        /// Plain int value; no fixed-point scaling applies to int fields.
        /// </summary>
        [ProtoBuf.ProtoMember(19, IsRequired=true, Name="showFirstEffectScoreMin", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int showFirstEffectScoreMin
        {
            get
            {
                return this._showFirstEffectScoreMin;
            }
            set
            {
                this._showFirstEffectScoreMin = value;
            }
        }
        
        /// <summary>
        /// Stored as a raw int; unlike type and winType it has no enum view here.
        /// </summary>
        [ProtoBuf.ProtoMember(20, IsRequired=true, Name="deathAddScoreType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int deathAddScoreType
        {
            get
            {
                return this._deathAddScoreType;
            }
            set
            {
                this._deathAddScoreType = value;
            }
        }
        
        /// <summary>
        /// Fixed point, so 16384 reads as 0.25 and 65536 as 1.
        /// </summary>
        [ProtoBuf.ProtoMember(21, IsRequired=true, Name="dropRate", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long dropRate
        {
            get
            {
                return this._dropRate;
            }
            set
            {
                this._dropRate = value;
            }
        }
        
        /// <summary>
        /// Bool; isUnitRecovery after it is a separate bool at field 23.
        /// </summary>
        [ProtoBuf.ProtoMember(22, IsRequired=true, Name="isUnitLevelup", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isUnitLevelup
        {
            get
            {
                return this._isUnitLevelup;
            }
            set
            {
                this._isUnitLevelup = value;
            }
        }
        
        [ProtoBuf.ProtoMember(23, IsRequired=true, Name="isUnitRecovery", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isUnitRecovery
        {
            get
            {
                return this._isUnitRecovery;
            }
            set
            {
                this._isUnitRecovery = value;
            }
        }
        
        /// <summary>
        /// Whole seconds as an int, so 60 stands for one minute.
        /// </summary>
        [ProtoBuf.ProtoMember(24, IsRequired=true, Name="levelDownTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int levelDownTime
        {
            get
            {
                return this._levelDownTime;
            }
            set
            {
                this._levelDownTime = value;
            }
        }
        
        /// <summary>
        /// Plain int; no unit is given for it, so do not assume seconds or frames.
        /// </summary>
        [ProtoBuf.ProtoMember(25, IsRequired=true, Name="levelDownTimeStep", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int levelDownTimeStep
        {
            get
            {
                return this._levelDownTimeStep;
            }
            set
            {
                this._levelDownTimeStep = value;
            }
        }
        
        /// <summary>
        /// Plain int step, separate from the time step above.
        /// </summary>
        [ProtoBuf.ProtoMember(26, IsRequired=true, Name="levelDownLevelStep", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int levelDownLevelStep
        {
            get
            {
                return this._levelDownLevelStep;
            }
            set
            {
                this._levelDownLevelStep = value;
            }
        }
        
        /// <summary>
        /// Fixed point despite the time-like name: 655360 reads as 10.
        /// </summary>
        [ProtoBuf.ProtoMember(27, IsRequired=true, Name="leftTimeAllSpeedUp", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long leftTimeAllSpeedUp
        {
            get
            {
                return this._leftTimeAllSpeedUp;
            }
            set
            {
                this._leftTimeAllSpeedUp = value;
            }
        }
        
        /// <summary>
        /// Fixed point: 98304 reads as 1.5.
        /// </summary>
        [ProtoBuf.ProtoMember(28, IsRequired=true, Name="valueSpeedUp", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long valueSpeedUp
        {
            get
            {
                return this._valueSpeedUp;
            }
            set
            {
                this._valueSpeedUp = value;
            }
        }
        
        /// <summary>
        /// Repeated and optional: without IsRequired an empty list writes nothing. Each entry is a
        /// long and so follows the fixed-point rule.
        /// </summary>
        [ProtoBuf.ProtoMember(29, Name="noticeTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<long> noticeTime
        {
            get
            {
                return this._noticeTime;
            }
        }
        
        /// <summary>
        /// A separate repeated string list; nothing in this class ties its length to noticeTime.
        /// </summary>
        [ProtoBuf.ProtoMember(30, Name="noticeContent", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<string> noticeContent
        {
            get
            {
                return this._noticeContent;
            }
        }
        
        /// <summary>
        /// Bool switch; the fog fields after it are written whether or not it is set.
        /// </summary>
        [ProtoBuf.ProtoMember(31, IsRequired=true, Name="isHaveFog", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isHaveFog
        {
            get
            {
                return this._isHaveFog;
            }
            set
            {
                this._isHaveFog = value;
            }
        }
        
        /// <summary>
        /// fogLeftX through fogDownY are fixed-point bounds. A negative value such as -2.0, stored
        /// as -131072, costs ten bytes under TwosComplement.
        /// </summary>
        [ProtoBuf.ProtoMember(32, IsRequired=true, Name="fogLeftX", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogLeftX
        {
            get
            {
                return this._fogLeftX;
            }
            set
            {
                this._fogLeftX = value;
            }
        }
        
        /// <summary>
        /// Fixed point like fogLeftX; nothing here orders the two against each other.
        /// </summary>
        [ProtoBuf.ProtoMember(33, IsRequired=true, Name="fogRightX", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogRightX
        {
            get
            {
                return this._fogRightX;
            }
            set
            {
                this._fogRightX = value;
            }
        }
        
        /// <summary>
        /// Fixed-point Y bound, paired by name with fogDownY.
        /// </summary>
        [ProtoBuf.ProtoMember(34, IsRequired=true, Name="fogTopY", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogTopY
        {
            get
            {
                return this._fogTopY;
            }
            set
            {
                this._fogTopY = value;
            }
        }
        
        [ProtoBuf.ProtoMember(35, IsRequired=true, Name="fogDownY", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogDownY
        {
            get
            {
                return this._fogDownY;
            }
            set
            {
                this._fogDownY = value;
            }
        }
        
        /// <summary>
        /// Fixed point, so 32768 reads as 0.5.
        /// </summary>
        [ProtoBuf.ProtoMember(36, IsRequired=true, Name="fogMoveX", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogMoveX
        {
            get
            {
                return this._fogMoveX;
            }
            set
            {
                this._fogMoveX = value;
            }
        }
        
        /// <summary>
        /// Fixed point on the same scale as fogMoveX.
        /// </summary>
        [ProtoBuf.ProtoMember(37, IsRequired=true, Name="fogMoveY", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogMoveY
        {
            get
            {
                return this._fogMoveY;
            }
            set
            {
                this._fogMoveY = value;
            }
        }
        
        /// <summary>
        /// Fixed point like the other longs, unlike the int second counts above.
        /// </summary>
        [ProtoBuf.ProtoMember(38, IsRequired=true, Name="fogSpeedUpTime", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogSpeedUpTime
        {
            get
            {
                return this._fogSpeedUpTime;
            }
            set
            {
                this._fogSpeedUpTime = value;
            }
        }
        
        /// <summary>
        /// fogDamage and fogDamageP are separate fixed-point values.
        /// </summary>
        [ProtoBuf.ProtoMember(39, IsRequired=true, Name="fogDamage", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogDamage
        {
            get
            {
                return this._fogDamage;
            }
            set
            {
                this._fogDamage = value;
            }
        }
        
        /// <summary>
        /// Its own fixed-point value, distinct from fogDamage; 65536 reads as 1.
        /// </summary>
        [ProtoBuf.ProtoMember(40, IsRequired=true, Name="fogDamageP", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long fogDamageP
        {
            get
            {
                return this._fogDamageP;
            }
            set
            {
                this._fogDamageP = value;
            }
        }
        
        /// <summary>
        /// aiLeftEdgeX through aiDownEdgeY are fixed-point coordinates on the same scale as the fog
        /// bounds.
        /// </summary>
        [ProtoBuf.ProtoMember(41, IsRequired=true, Name="aiLeftEdgeX", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long aiLeftEdgeX
        {
            get
            {
                return this._aiLeftEdgeX;
            }
            set
            {
                this._aiLeftEdgeX = value;
            }
        }
        
        /// <summary>
        /// Same fixed-point scale as aiLeftEdgeX.
        /// </summary>
        [ProtoBuf.ProtoMember(42, IsRequired=true, Name="aiRightEdgeX", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long aiRightEdgeX
        {
            get
            {
                return this._aiRightEdgeX;
            }
            set
            {
                this._aiRightEdgeX = value;
            }
        }
        
        [ProtoBuf.ProtoMember(43, IsRequired=true, Name="aiTopEdgeY", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long aiTopEdgeY
        {
            get
            {
                return this._aiTopEdgeY;
            }
            set
            {
                this._aiTopEdgeY = value;
            }
        }
        
        [ProtoBuf.ProtoMember(44, IsRequired=true, Name="aiDownEdgeY", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long aiDownEdgeY
        {
            get
            {
                return this._aiDownEdgeY;
            }
            set
            {
                this._aiDownEdgeY = value;
            }
        }
        
        /// <summary>
        /// Hands protobuf-net the unknown-field store, creating it only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        public ISceneType typeEnum
        {
            // Unchecked cast: a type with no ISceneType name still yields that number as an enum
            // value.
            get
            {
                return (ISceneType)this.type;
            }
        }
        
        public WinType winTypeEnum
        {
            // The same unchecked cast, from winType into WinType.
            get
            {
                return (WinType)this.winType;
            }
        }
        
        /// <summary>
        /// Cache for prefabPath; it has no proto attribute, so protobuf-net never encodes it.
        /// </summary>
        private AssetName _e_prefabPath;
        /// <summary>战斗场景: 包 scenes/{prefab}, 场景名 {prefab} (同 gateway/cover/main)</summary>
        public AssetName prefabPath
        {
            get
            {
                // Built only once prefab is non-empty. After that the cached name is returned even
                // if prefab changes.
                if (this._e_prefabPath == null && !string.IsNullOrEmpty(this.prefab))
                {
                    // For example, prefab "forest" gives bundle "scenes/forest" and scene name
                    // "forest".
                    this._e_prefabPath = new AssetName("scenes/" + this.prefab, this.prefab);
                }
                return this._e_prefabPath;
            }
        }
    }
}

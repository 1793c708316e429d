/*
 * Describes one unit kind as a protobuf-net message and adds client-side helpers computed from it.
 * Serialized state sits in private backing fields reached through get/set properties, each tied to
 * a fixed wire tag. Every scalar field is always written, and list fields are exposed get-only so
 * deserialization fills the existing lists. Below those, derived members turn the stored numbers
 * and strings into frame counts, skill objects fetched through ProtoItemManager, asset names,
 * bitmask tests and per-level stats. Many of these derived members compute on first read and keep
 * the result in a private field without watching for later changes, so the fields they read must
 * be set before they are first used.
 */
namespace obneto.game.model
{
    /// <summary>兵种</summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IUnit")]
    public class IUnit : global::ProtoBuf.IExtensible
    {
        /// <summary>类型</summary>
        public enum NumEnum
        {
            /// <summary>队长</summary>
            Captain = 0,
            /// <summary>爆破手</summary>
            Baoposhou = 10,
            /// <summary>吟游诗人</summary>
            Yinyouzhe = 11,
        }
        /// <summary>
        /// Enum view of the unitType field; unitTypeEnum casts the stored int straight to this
        /// type, so the numbering here must keep matching the values that field carries.
        /// </summary>
        public enum UnitType
        {
            Bing = 0,
            Jiguan = 1,
            Yeguai = 2,
            Duizhang = 3,
            Boss = 4,
        }
        /// <summary>id Format:IUnit</summary>
        private string _id;
        /// <summary>
        /// Tag numbers, not declaration order or property names, identify each field on the wire,
        /// so a tag must never change or be reused once data exists. IsRequired makes protobuf-net
        /// write the value even when it equals the type's default, so 0 and false still appear in
        /// the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>java有个默认id,key:sid</summary>
        private int _shortId;
        /// <summary>
        /// TwosComplement stores this int as a plain varint, so a negative value takes ten bytes on
        /// the wire where a ZigZag encoding would stay short.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get { return _shortId; }
            set { _shortId = value; }
        }
        /// <summary>java有个默认name</summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>java有个默认icon</summary>
        private string _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>java有个默认smallIcon,sicon</summary>
        private string _smallIcon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"smallIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string smallIcon
        {
            get { return _smallIcon; }
            set { _smallIcon = value; }
        }
        /// <summary>
        /// 颜色:0白1蓝2紫3橙
        /// </summary>
        private int _color;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }
        /// <summary>java有个默认viewSort,sort</summary>
        private int _viewSort;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"viewSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viewSort
        {
            get { return _viewSort; }
            set { _viewSort = value; }
        }
        /// <summary>
        ///枚举类型
        ///0兵种 1建筑 2野怪 3队长 4Boss
        /// </summary>
        private int _unitType;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"unitType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int unitType
        {
            get { return _unitType; }
            set { _unitType = value; }
        }
        /// <summary>兵种子类型</summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>本局初次出现</summary>
        private bool _isInit;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"isInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isInit
        {
            get { return _isInit; }
            set { _isInit = value; }
        }
        /// <summary>金币</summary>
        private int _coin;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        /// <summary>钻石</summary>
        private int _diamond;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        /// <summary>奖章</summary>
        private int _medal;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int medal
        {
            get { return _medal; }
            set { _medal = value; }
        }

        /// <summary>碎片图标 1城堡碎片 2地雷碎片</summary>
        private string _chipItem;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"chipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chipItem
        {
            get { return _chipItem; }
            set { _chipItem = value; }
        }
        /// <summary>碎片个数</summary>
        private int _chipNum;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"chipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chipNum
        {
            get { return _chipNum; }
            set { _chipNum = value; }
        }
        /// <summary>通过碎片升级需要的碎片数,-1代表不可升级</summary>
        private readonly global::System.Collections.Generic.List<int> _upgradeChip = new global::System.Collections.Generic.List<int>();
        /// <summary>java有个默认upgradeChip</summary>
        [global::ProtoBuf.ProtoMember(17, Name = @"upgradeChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> upgradeChip
        {
            // Get-only over a readonly list, so it is never null; protobuf-net deserializes
            // repeated values by adding to this existing instance, so reading data into an object
            // that already holds items appends rather than replaces.
            get { return _upgradeChip; }
        }
        /// <summary>通过金币升级需要的金币数,-1代表不可升级</summary>
        private readonly global::System.Collections.Generic.List<int> _upgradeCoin = new global::System.Collections.Generic.List<int>();
        /// <summary>java有个默认upgradeCoin</summary>
        [global::ProtoBuf.ProtoMember(18, Name = @"upgradeCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> upgradeCoin
        {
            // Filled in place the same way as upgradeChip; entries are raw ints, so the -1
            // sentinel reaches callers unchanged and must be checked before an entry is used as a
            // cost.
            get { return _upgradeCoin; }
        }

        /// <summary>需要的经验</summary>
        private readonly global::System.Collections.Generic.List<int> _upgradeExp = new global::System.Collections.Generic.List<int>();
        /// <summary>java有个默认upgradeCoin,需要的经验</summary>
        [global::ProtoBuf.ProtoMember(181, Name = @"upgradeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> upgradeExp
        {
            // Tag 181 sits outside the numeric run of its neighbours but is an ordinary field
            // number; the wire format does not require tags to follow declaration order, only to
            // be unique in the message.
            get { return _upgradeExp; }
        }

        /// <summary>java有个默认最大等级,至置最大等级为1</summary>
        private int _levelMax;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"levelMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int levelMax
        {
            get { return _levelMax; }
            set { _levelMax = value; }
        }
        /// <summary>
        /// 占定单位类型，队长重防，炸药手重加，触发时自我牺牲，轻防
        /// </summary>
        private int _phyType;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"phyType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int phyType
        {
            get { return _phyType; }
            set { _phyType = value; }
        }
        /// <summary>是否触发单位</summary>
        private bool _isTrigger;
        [global::ProtoBuf.ProtoMember(201, IsRequired = true, Name = @"isTrigger", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isTrigger
        {
            get { return _isTrigger; }
            set { _isTrigger = value; }
        }
        /// <summary>debuff免疫,1眩晕2沉默3破甲4魅惑5减速</summary>
        private int _antiBuff;
        /// <summary>
        /// IsAntiBuff reads this as a bit set: bit n set means immunity to buffs whose buffAffect
        /// is n, so the stored value is a sum of powers of two rather than a single code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(202, IsRequired = true, Name = @"antiBuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int antiBuff
        {
            get { return _antiBuff; }
            set { _antiBuff = value; }
        }
        /// <summary>是否飞兽</summary>
        private bool _isFly;
        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = @"isFly", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isFly
        {
            get { return _isFly; }
            set { _isFly = value; }
        }
        /// <summary>说明模式 1爆炸,2法师神,3治疗,4歌手,5宠物,6移动塔</summary>
        private int _amType;
        /// <summary>
        /// Also exposed raw as contactId and cast to AmType by amTypeEnum, so all three always
        /// report the same number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"amType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int amType
        {
            get { return _amType; }
            set { _amType = value; }
        }
        /// <summary>是否为近战（远战 = !isMelee）</summary>
        private bool _isMelee;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"isMelee", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isMelee
        {
            get { return _isMelee; }
            set { _isMelee = value; }
        }
        /// <summary>单位编号</summary>
        private int _num;
        /// <summary>
        /// Drives the captain, bomber and singer checks and the generated sprite names and
        /// skin-based prefab names below, so changing it changes which assets load.
        /// </summary>
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// 仇恨目标1怪2兵3建筑4进攻方向5墙，
        /// 兵种可攻击建筑：无
        /// ，法师塔，箭塔，炸药，加农，冰墙，防守，攻城
        /// </summary>
        private string _target;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>url地址</summary>
        private string _prefab;
        /// <summary>
        /// When non-empty this overrides the num-plus-skin naming in GetPrefabPath, which then
        /// ignores the skin entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prefab
        {
            get { return _prefab; }
            set { _prefab = value; }
        }

        /// <summary>
        /// 资源加载的图层
        /// </summary>
        private int _layer;
        [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name = @"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        /// <summary>基础特效缩放比例</summary>
        private long _baseEffectScale;

        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"baseEffectScale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long baseEffectScale
        {
            get { return _baseEffectScale; }
            set { _baseEffectScale = value; }
        }

        /// <summary>特效缩放成长</summary>
        private long _scaleGrow;
        [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name = @"scaleGrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long scaleGrow
        {
            get { return _scaleGrow; }
            set { _scaleGrow = value; }
        }

        /// <summary>java有个默认碰撞盒</summary>
        private readonly global::System.Collections.Generic.List<int> _collideRect = new global::System.Collections.Generic.List<int>();

        /// <summary>
        ///1左2下3右4上
        /// </summary>
        [global::ProtoBuf.ProtoMember(32, Name = @"collideRect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> collideRect
        {
            get { return _collideRect; }
        }

        /// <summary>碰撞体积</summary>
        private long _radius;
        [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name = @"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>java有个默认重量</summary>
        private int _weight;
        [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name = @"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>碰撞Y轴偏移量</summary>
        private long _kingY;
        [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name = @"kingY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long kingY
        {
            get { return _kingY; }
            set { _kingY = value; }
        }

        /// <summary>buffY 单位技能和buff Y位置（左下）</summary>
        private long _buffY;
        /// <summary>
        /// Fixed-point value; buffTopY converts it with FixedMath.ToFloat and places the result on
        /// the z axis.
        /// </summary>
        [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name = @"buffY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long buffY
        {
            get { return _buffY; }
            set { _buffY = value; }
        }

        /// <summary>
        /// uiBuffY
        /// </summary>
        private int _uiBuffY;
        [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name = @"uiBuffY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uiBuffY
        {
            get { return _uiBuffY; }
            set { _uiBuffY = value; }
        }
        /// <summary>uiHpY 状态栏位置</summary>
        private int _uiHpY;
        [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name = @"uiHpY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uiHpY
        {
            get { return _uiHpY; }
            set { _uiHpY = value; }
        }

        /// <summary>uiHpLenth UI血条长度</summary>
        private int _uiHpLenth;
        [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name = @"uiHpLenth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int uiHpLenth
        {
            get { return _uiHpLenth; }
            set { _uiHpLenth = value; }
        }
        /// <summary>space 身位10000 = 1格</summary>
        private int _space;
        [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name = @"space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int space
        {
            get { return _space; }
            set { _space = value; }
        }

        /// <summary>java有个默认击杀得分,killScore</summary>
        private int _killScore;
        [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name = @"killScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killScore
        {
            get { return _killScore; }
            set { _killScore = value; }
        }
        /// <summary>队长升级击杀时获得的经验</summary>
        private int _killExp;
        [global::ProtoBuf.ProtoMember(411, IsRequired = true, Name = @"killExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killExp
        {
            get { return _killExp; }
            set { _killExp = value; }
        }

        /// <summary>hp 生命</summary>
        private int _hp;
        [global::ProtoBuf.ProtoMember(42, IsRequired = true, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        /// <summary>hpGrow 单位属性</summary>
        private long _hpGrow;
        [global::ProtoBuf.ProtoMember(43, IsRequired = true, Name = @"hpGrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hpGrow
        {
            get { return _hpGrow; }
            set { _hpGrow = value; }
        }

        /// <summary>hpUpgrade 升级增长</summary>
        private long _hpUpgrade;
        /// <summary>
        /// Fixed-point per-level factor: GetLevelHp converts it with FixedMath.ToFloat and
        /// multiplies hp by it once for each level above 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(44, IsRequired = true, Name = @"hpUpgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hpUpgrade
        {
            get { return _hpUpgrade; }
            set { _hpUpgrade = value; }
        }

        /// <summary>hpRecovery 1秒回血</summary>
        private long _hpRecovery;
        [global::ProtoBuf.ProtoMember(45, IsRequired = true, Name = @"hpRecovery", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hpRecovery
        {
            get { return _hpRecovery; }
            set { _hpRecovery = value; }
        }

        /// <summary>moveSpeed 移动速度</summary>
        private long _moveSpeed;
        [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name = @"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moveSpeed
        {
            get { return _moveSpeed; }
            set { _moveSpeed = value; }
        }

        /// <summary>moveSpeedGrow 移动速度成长</summary>
        private long _moveSpeedGrow;
        [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name = @"moveSpeedGrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long moveSpeedGrow
        {
            get { return _moveSpeedGrow; }
            set { _moveSpeedGrow = value; }
        }

        /// <summary>attack 攻击</summary>
        private int _attack;
        [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name = @"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attack
        {
            get { return _attack; }
            set { _attack = value; }
        }

        /// <summary>attackGrow 攻击成长</summary>
        private long _attackGrow;
        [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name = @"attackGrow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackGrow
        {
            get { return _attackGrow; }
            set { _attackGrow = value; }
        }

        /// <summary>攻击升级倍数</summary>
        private long _attackUpgrade;
        /// <summary>
        /// Fixed-point per-level factor used by GetLevelAtk exactly as hpUpgrade is used by
        /// GetLevelHp.
        /// </summary>
        [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name = @"attackUpgrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackUpgrade
        {
            get { return _attackUpgrade; }
            set { _attackUpgrade = value; }
        }

        /// <summary>
        /// attackRangeMin 最小攻击范围 key.modeLevel.attackRangeMin
        /// java有个默认最小攻击范围
        /// </summary>
        private long _attackRangeMin;
        [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name = @"attackRangeMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackRangeMin
        {
            get { return _attackRangeMin; }
            set { _attackRangeMin = value; }
        }

        /// <summary>
        /// attackRange 最大攻击范围 key.modeLevel.attackRange
        /// </summary>
        private long _attackRange;
        [global::ProtoBuf.ProtoMember(52, IsRequired = true, Name = @"attackRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackRange
        {
            get { return _attackRange; }
            set { _attackRange = value; }
        }

        /// <summary>attackSpeed 攻击速度 每秒攻击10次为10000,元素暴动为1000BB</summary>
        private long _attackSpeed;
        [global::ProtoBuf.ProtoMember(53, IsRequired = true, Name = @"attackSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackSpeed
        {
            get { return _attackSpeed; }
            set { _attackSpeed = value; }
        }

        /// <summary>
        /// attackLength 动画总时长 java服务器计算规则:多攻击动画，如果send5次伤害1.可被攻击间隔，2碰撞伤害板3归位，自己端最小动画时长（动画时长 > 可伤害的时长, 动画时长必须大于'1倍' 可伤害的事件,-1表示理论值）,(服务器计算可碰撞次数时排斥了单位攻击速度的影响,但本机时会根据攻击速度来计算)
        /// 每秒60帧
        /// </summary>
        private long _attackLength;
        /// <summary>
        /// Converted to frames by attackLengthFrame, which keeps its first result, so assign this
        /// before that property is first read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(54, IsRequired = true, Name = @"attackLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackLength
        {
            get { return _attackLength; }
            set { _attackLength = value; }
        }
        /// <summary>
        /// -1 marks a value not yet computed. If ToFrame itself returns -1 the conversion simply
        /// repeats on every read; any other result is kept for the life of the object even if
        /// attackLength changes later.
        /// </summary>
        private int _attackLengthFrame = -1;
        public int attackLengthFrame
        {
            get
            {
                if (_attackLengthFrame == -1)
                {
                    _attackLengthFrame = global::obneto.game.ls.LSExtends.ToFrame(attackLength);
                }

                return _attackLengthFrame;
            }            
        }
        /// <summary>
        /// dps 每秒伤害
        /// </summary>
        private long _dps;
        [global::ProtoBuf.ProtoMember(55, IsRequired = true, Name = @"dps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long dps
        {
            get { return _dps; }
            set { _dps = value; }
        }

        /// <summary>
        /// attackScope 攻击范围 java:AOE范围攻击时造成伤害范围
        /// </summary>
        private long _attackScope;
        [global::ProtoBuf.ProtoMember(56, IsRequired = true, Name = @"attackScope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackScope
        {
            get { return _attackScope; }
            set { _attackScope = value; }
        }

        /// <summary>
        /// attackKeyFrame 击中时间 发送伤害，爆发，发射，眩晕倒数开始的时间
        /// </summary>
        private long _attackKeyFrame;
        [global::ProtoBuf.ProtoMember(57, IsRequired = true, Name = @"attackKeyFrame", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long attackKeyFrame
        {
            get { return _attackKeyFrame; }
            set { _attackKeyFrame = value; }
        }
        /// <summary>
        /// Same -1 sentinel cache as attackLengthFrame, so attackKeyFrame must be set before the
        /// first read of attackKeyFrameFrame.
        /// </summary>
        private int _attackKeyFrameFrame = -1;
        public int attackKeyFrameFrame
        {
            get
            {
                if (_attackKeyFrameFrame == -1)
                {
                    _attackKeyFrameFrame = global::obneto.game.ls.LSExtends.ToFrame(attackKeyFrame);
                }

                return _attackKeyFrameFrame;
            }
        }
        /// <summary>bulletPointX 子弹发射位置X</summary>
        private long _bulletPointX;
        [global::ProtoBuf.ProtoMember(58, IsRequired = true, Name = @"bulletPointX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long bulletPointX
        {
            get { return _bulletPointX; }
            set { _bulletPointX = value; }
        }

        /// <summary>bulletPointY 子弹发射位置Y</summary>
        private long _bulletPointY;
        [global::ProtoBuf.ProtoMember(59, IsRequired = true, Name = @"bulletPointY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long bulletPointY
        {
            get { return _bulletPointY; }
            set { _bulletPointY = value; }
        }



        /// <summary>
        /// 攻击技能使用怪物的大招,如果使用将会忽略说明模式!
        ///特殊技能：清除cd,暂定技能
        /// </summary>
        private bool _attackUseKingBig;
        [global::ProtoBuf.ProtoMember(591, IsRequired = true, Name = @"attackUseKingBig", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool attackUseKingBig
        {
            get { return _attackUseKingBig; }
            set { _attackUseKingBig = value; }
        }

        /// <summary>bornAnimLength 出生动画时长</summary>
        private long _bornAnimLength;
        [global::ProtoBuf.ProtoMember(592, IsRequired = true, Name = @"bornAnimLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long bornAnimLength
        {
            get { return _bornAnimLength; }
            set { _bornAnimLength = value; }
        }


        /// <summary>
        /// Unlike attackLengthFrame this converts on every read, so it always follows the current
        /// bornAnimLength.
        /// </summary>
        public int bornAnimFrame
        {
            get { return global::obneto.game.ls.LSExtends.ToFrame(bornAnimLength); }
        }

        /// <summary>deadAnimLength 死亡动画时长</summary>
        private long _deadAnimLength;
        [global::ProtoBuf.ProtoMember(593, IsRequired = true, Name = @"deadAnimLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long deadAnimLength
        {
            get { return _deadAnimLength; }
            set { _deadAnimLength = value; }
        }

        /// <summary>
        /// Converted on every read, with no cache, so it always follows the current deadAnimLength.
        /// </summary>
        public int deadAnimFrame
        {
            get { return global::obneto.game.ls.LSExtends.ToFrame(deadAnimLength); }
        }

        /// <summary>zuandiAnimLength 死亡钻地时长</summary>
        private long _zuandiAnimLength;
        [global::ProtoBuf.ProtoMember(594, IsRequired = true, Name = @"zuandiAnimLength", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long zuandiAnimLength
        {
            get { return _zuandiAnimLength; }
            set { _zuandiAnimLength = value; }
        }

        /// <summary>
        /// Converted on every read, with no cache, so it always follows the current
        /// zuandiAnimLength.
        /// </summary>
        public int zuandiAnimFrame
        {
            get { return global::obneto.game.ls.LSExtends.ToFrame(zuandiAnimLength); }
        }

        /// <summary>attackSkill 普攻技能</summary>
        private string _attackSkill;
        [global::ProtoBuf.ProtoMember(60, IsRequired = true, Name = @"attackSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attackSkill
        {
            get { return _attackSkill; }
            set { _attackSkill = value; }
        }
        /// <summary>
        /// Cache for the resolved attack skill; null doubles as the unresolved marker, so a lookup
        /// that yields null is attempted again on the next read.
        /// </summary>
        private ISkill _iSkill;
        /// <summary>
        /// 普通攻击技能
        /// </summary>
        /// <value>The i skill.</value>
        public ISkill iSkill
        {
            get
            {
                if (_iSkill == null)
                {
                    // A null or empty attackSkill skips the lookup, and the property returns null.
                    if (!string.IsNullOrEmpty(attackSkill))
                    {
                        // Resolves the id through ProtoItemManager; once a skill is found, later
                        // edits to attackSkill do not replace it.
                        _iSkill = global::obneto.game.tcp.pro.ProtoItemManager.getIItem<ISkill>(attackSkill);
                    }
                }

                return _iSkill;
            }
        }
        /// <summary>otherSkills 除了普攻以外的技能列表</summary>
        private readonly global::System.Collections.Generic.List<string> _otherSkills = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Holds ids only; otherISkills resolves them to ISkill objects once, keeping this list's
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(601, Name = @"otherSkills", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> otherSkills
        {
            get { return _otherSkills; }
        }


        /// <summary>
        /// attackType 技能触发条件 1碰到敌对单位2兵营家附近3普通单位巡逻4到达冰墙时5出生时，
        /// 特殊：经验词条觉醒动态树范围扩大
        /// </summary>
        private int _attackType;
        /// <summary>
        /// Used as a shift count by attackTrigger, so each value selects one bit: 1 becomes 2, 5
        /// becomes 32.
        /// </summary>
        [global::ProtoBuf.ProtoMember(61, IsRequired = true, Name = @"attackType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackType
        {
            get { return _attackType; }
            set { _attackType = value; }
        }

        /// <summary>
        /// 聚力专用武器
        /// 0-剑盾,1-法杖,2-盾牌,3-弓箭,4-斧头,5-重锤,6-长枪,7-利刃,8-小刀,9-火药桶,
        ///                    10-炸弹,11-音符,12-光剑,13-血包,14-毒液
        /// </summary>
        private int _weaponType;
        [global::ProtoBuf.ProtoMember(62, IsRequired = true, Name = @"weaponType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weaponType
        {
            get { return _weaponType; }
            set { _weaponType = value; }
        }
        /// <summary>
        /// 占定护甲类型，0-非重甲，1-重甲
        /// </summary>
        private int _armorType;
        [global::ProtoBuf.ProtoMember(63, IsRequired = true, Name = @"armorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int armorType
        {
            get { return _armorType; }
            set { _armorType = value; }
        }



        /// <summary>crit 暴击：0% ~ 100% BB表达</summary>
        private long _crit;
        [global::ProtoBuf.ProtoMember(64, IsRequired = true, Name = @"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long crit
        {
            get { return _crit; }
            set { _crit = value; }
        }

        /// <summary>
        /// critDamage 暴击伤害：50000% ~ 100000% BB表达,最低为1倍
        /// </summary>
        private long _critDamage;
        [global::ProtoBuf.ProtoMember(65, IsRequired = true, Name = @"critDamage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long critDamage
        {
            get { return _critDamage; }
            set { _critDamage = value; }
        }

        /// <summary>critEffect 暴击特效Url</summary>
        private string _critEffect;
        [global::ProtoBuf.ProtoMember(66, IsRequired = true, Name = @"critEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string critEffect
        {
            get { return _critEffect; }
            set { _critEffect = value; }
        }

        /// <summary>
        /// hitrate 命中率: 效果命中率 java:默认10000解决MISS
        /// </summary>
        private long _hitrate;
        [global::ProtoBuf.ProtoMember(67, IsRequired = true, Name = @"hitrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long hitrate
        {
            get { return _hitrate; }
            set { _hitrate = value; }
        }

        /// <summary>
        /// miss 闪避 java:闪避=MISS
        /// </summary>
        private long _miss;
        [global::ProtoBuf.ProtoMember(68, IsRequired = true, Name = @"miss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long miss
        {
            get { return _miss; }
            set { _miss = value; }
        }

        /// <summary>description</summary>
        private string _description;
        [global::ProtoBuf.ProtoMember(70, IsRequired = true, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Holds fields that protobuf-net read but this class does not declare, so they survive and
        /// are written back out when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member called by protobuf-net; with createIfMissing false it
        /// returns null when no extension object has been created yet.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Returns amType unchanged; there is no separate stored value behind it.
        /// </summary>
        public int contactId
        {
            get { return amType; }
        }

        /// <summary>
        /// Direct cast with no range check: an amType with no matching AmType member still comes
        /// back as that number in enum form.
        /// </summary>
        public global::obneto.game.ls.AmType amTypeEnum
        {
            get { return (global::obneto.game.ls.AmType)amType; }
        }
        /// <summary>
        /// 是否是炸弹人
        /// </summary>
        /// <value><c>true</c> if is bomber; otherwise, <c>false</c>.</value>
        public bool isBomber
        {
            get
            {
                // NumEnum is cast to byte and widened back to int for the comparison, so this is
                // simply num == 10.
                return num == (byte)NumEnum.Baoposhou;
            }
        }
        public bool isSinger
        {
            get
            {
                // Same comparison as isBomber, against NumEnum.Yinyouzhe, so it is true only when
                // num is 11.
                return num == (byte)NumEnum.Yinyouzhe;
            }
        }
        /// <summary>
        /// 是否是队长
        /// </summary>
        /// <value><c>true</c> if is captain; otherwise, <c>false</c>.</value>
        public bool isCaptain
        {
            get
            {
                // NumEnum.Captain is 0, which is also num's default, so an IUnit whose num was
                // never set counts as a captain.
                return num == (byte)NumEnum.Captain;
            }
        }

        private global::obneto.game.ls.AttackTrigger _attackTrigger;
        /// <summary>
        /// The flag, not the enum value, records whether the trigger was computed; it is set once
        /// and never cleared, so later edits to attackType are not seen.
        /// </summary>
        private bool _initAttackTrigger = false;
        /// <summary>
        /// 技能被动词条类型
        /// </summary>
        public global::obneto.game.ls.AttackTrigger attackTrigger
        {
            get
            {
                if (!_initAttackTrigger)
                {
                    // Maps attackType to a single bit: 0 gives 1, 3 gives 8. C# masks an int shift
                    // count to its low five bits, so 32 gives 1 again and 31 gives the sign bit.
                    _attackTrigger = (global::obneto.game.ls.AttackTrigger)((1) << attackType);
                    _initAttackTrigger = true;
                }

                return _attackTrigger;
            }
        }

       


        private string _e_hunSpriteName = null;
        /// <summary>
        /// Builds the sprite name from num alone, e.g. num 10 gives "hun_10", and caches it on the
        /// first call.
        /// </summary>
        public string GetHunSpriteName()
        {
            if(_e_hunSpriteName == null)
            {
                _e_hunSpriteName = "hun_" + num;
            }

            return _e_hunSpriteName;
        }
        /// <summary>
        /// One cached name per skin key; the dictionary gains one entry for each distinct skin and
        /// is never trimmed.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<global::obneto.game.model.IUnitSkin, string> _e_name = new global::System.Collections.Generic.Dictionary<obneto.game.model.IUnitSkin, string>();

        /// <summary>
        /// A null skin throws inside TryGetValue, since Dictionary rejects null keys.
        /// </summary>
        public string GetName(global::obneto.game.model.IUnitSkin skin)
        {
            string name;
            if (!_e_name.TryGetValue(skin, out name))
            {
                // Joins num with the skin's prefab text: num 10 with skin.prefab "_2" gives
                // "bing_10_2". GetPrefabPath builds the same text for its asset name, so the two
                // formats must change together.
                name = string.Format("bing_{0}{1}", num, skin.prefab);
                _e_name[skin] = name;
            }

            return name;
        }




        /// <summary>
        /// Single shared path used whenever this unit's own prefab is set; every skin receives this
        /// same object.
        /// </summary>
        private AssetName _e_prefabYeguaiPath = null;
        private global::System.Collections.Generic.Dictionary<global::obneto.game.model.IUnitSkin, AssetName> _e_prefabPath = new global::System.Collections.Generic.Dictionary<global::obneto.game.model.IUnitSkin, AssetName>();
        /// <summary>
        /// Returns the asset to load under "battle/bing", choosing between the unit's own prefab
        /// and a name built from num and the skin.
        /// </summary>
        public AssetName GetPrefabPath(global::obneto.game.model.IUnitSkin skin)
        {
            // prefab is checked on every call but the path is built only once, so a prefab changed
            // after the first call still returns the earlier path. The skin is not touched in this
            // branch and may be null here.
            if(!string.IsNullOrEmpty(prefab))
            {
                if(_e_prefabYeguaiPath == null)
                {
                    _e_prefabYeguaiPath = new AssetName("battle/bing", prefab);
                }

                return _e_prefabYeguaiPath;
            }

            AssetName path;
            if (!_e_prefabPath.TryGetValue(skin, out path))
            {
                // Builds the same "bing_" + num + skin.prefab text as GetName: num 3 with
                // skin.prefab "a" gives "bing_3a".
                System.Text.StringBuilder sb = StringBuilderCache.Acquire(256);
                sb.Append("bing_").Append(num).Append(skin.prefab);
                // GetStringAndRelease produces the string from the builder taken by Acquire, and
                // sb is not used after it.
                path = new AssetName("battle/bing", StringBuilderCache.GetStringAndRelease(sb));
                // Cached per skin, so each distinct skin costs one AssetName allocation, on its
                // first request only.
                _e_prefabPath[skin] = path;
            }

            return path;
            

        }

        /// <summary>
        /// Same "hun_" + num string as GetHunSpriteName, cached in its own field, so both must
        /// change together.
        /// </summary>
        private string _iconSpriteName;
        public string iconSpriteName
        {
            get
            {
                if(_iconSpriteName == null)
                {
                    _iconSpriteName = "hun_" + num;
                }

                return _iconSpriteName;
            }
        }

        private AssetName _critEffectPath = null;
        /// <summary>
        /// Built from critEffect on first read and kept; it is created whatever critEffect holds,
        /// including null or empty, and later changes to critEffect are not reflected.
        /// </summary>
        public AssetName critEffectPath
        {
            get
            {
                if (_critEffectPath == null)
                {
                    _critEffectPath = new AssetName("battle/particle", critEffect);
                }

                return _critEffectPath;
            }
        }
        private UnityEngine.Vector3 _buffTopY;
        public UnityEngine.Vector3 buffTopY
        {
            get
            {
                // A z of 0 is the not-computed marker, so when buffY converts to 0 the vector is
                // rebuilt on each read with the same result; x and y always stay 0.
                if(_buffTopY.z == 0)
                {
                    // FixedMath.ToFloat turns the fixed-point buffY into the float that Unity's
                    // Vector3 needs.
                    _buffTopY = new UnityEngine.Vector3(0, 0, global::Lockstep.FixedMath.ToFloat(buffY));
                }

                return _buffTopY;
            }
        }

        public UnitType unitTypeEnum
        {
            get
            {
                // Unchecked cast: unitType values outside 0 to 4 produce unnamed UnitType values
                // rather than an error.
                return (UnitType)unitType;
            }            
        }
        public Lockstep.Vector2d bulletPoint
        {
            get
            {
                // Builds a new Vector2d from the stored coordinates on each read; nothing is
                // cached, so edits to bulletPointX or bulletPointY show up at once.
                return new global::Lockstep.Vector2d(bulletPointX, bulletPointY);
            }
        }

        private bool _findISkills;
        private ISkill[] _otherISkills;
        public ISkill[] otherISkills
        {
            get
            {
                // Resolves every id in otherSkills to an ISkill once, keeping list order. With no
                // ids the array stays null rather than empty, so callers must check for null, and
                // ids added after the first read are not picked up.
                if (!_findISkills)
                {
                    var otherSkills = this.otherSkills;
                    
                    if (otherSkills != null && otherSkills.Count > 0)
                    {
                        _otherISkills = new ISkill[otherSkills.Count];
                        for (int i = 0; i < otherSkills.Count; ++i)
                        {
                            _otherISkills[i] = global::obneto.game.tcp.pro.ProtoItemManager.getIItem<ISkill>(otherSkills[i]);
                        }
                    }

                    _findISkills = true;
                }
                return _otherISkills;
            }
        }

        /// <summary>
        /// Tests bit buffAffect of antiBuff: with antiBuff 6 (bits 1 and 2), buffAffect 1 gives 2
        /// &amp; 6 = 2 and returns true, while buffAffect 3 gives 8 &amp; 6 = 0 and returns false.
        /// A null iBuff throws.
        /// </summary>
        public bool IsAntiBuff(IBuff iBuff)
        {
            if((((1) << iBuff.buffAffect) & (this.antiBuff)) != 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 取一级为1
        /// </summary>
        /// <param name="level">Level.</param>
        public int GetLevelHp(int level)
        {
            // Level 1 returns hp untouched; any level n above 1 returns hp multiplied by the
            // upgrade factor n - 1 times.
            if(level == 1)
            {
                return this.hp;
            }

            // Float math, not fixed-point: with hp 100 and a factor of 1.1, level 2 gives 110 and
            // level 3 gives 121 after RoundToInt. Because this first multiply runs before the
            // loop, level 0 or a negative level also returns hp times the factor once.
            var l = this.hp * global::Lockstep.FixedMath.ToFloat(this.hpUpgrade);
            // Runs level - 2 times; for level 3 it runs once, with i = 1.
            for (int i = 1; i < level - 1; ++i)
            {
                l *= global::Lockstep.FixedMath.ToFloat(this.hpUpgrade);
            }

            return UnityEngine.Mathf.RoundToInt(l);
        }

        public int GetLevelAtk(int level)
        {
            if(level == 1)
            {
                return this.attack;
            }

            // Same scaling as GetLevelHp applied to attack and attackUpgrade: attack 20 with
            // factor 1.5 gives 30 at level 2 and 45 at level 3.
            var l = this.attack * global::Lockstep.FixedMath.ToFloat(this.attackUpgrade);
            for (int i = 1; i < level - 1; ++i)
            {
                l *= global::Lockstep.FixedMath.ToFloat(this.attackUpgrade);
            }

            return UnityEngine.Mathf.RoundToInt(l);
        }




        public EnumColor colorEnum
        {
            get {
                // Maps color 0 to 3 onto the four EnumColor members; any other stored value,
                // negative or above 3, falls back to White.
                if(this.color == 0)
                {
                    return EnumColor.White;
                }

                if (this.color == 1)
                {
                    return EnumColor.Bule;
                }
                if (this.color == 2)
                {
                    return EnumColor.Purple;
                }
                if (this.color == 3)
                {
                    return EnumColor.Orange;
                }

                return EnumColor.White;
            }
        }

        /// <summary>
        /// Hides all four colour backgrounds under tf and returns the one matching colorEnum
        /// without reactivating it, so the caller must call SetActive(true) on the result. Each of
        /// the four children must exist, since Transform.Find returns null for a missing name and
        /// the gameObject access would then throw.
        /// </summary>
        public UnityEngine.Transform GetColorCardTF(UnityEngine.Transform tf)
        {
            tf.Find("bai").gameObject.SetActive(false);
            tf.Find("lan").gameObject.SetActive(false);
            tf.Find("zi").gameObject.SetActive(false);
            tf.Find("cheng").gameObject.SetActive(false);
            // Starts from the White child; the switch replaces it for the other colours, and
            // colorEnum only ever yields these four members, so every case is covered.
            UnityEngine.Transform icon_zhiye_bg = tf.Find("bai");
            switch (colorEnum)
            {
                case EnumColor.White:
                    icon_zhiye_bg = tf.Find("bai");
                    break;
                case EnumColor.Bule:
                    icon_zhiye_bg = tf.Find("lan");
                    break;
                case EnumColor.Purple:
                    icon_zhiye_bg = tf.Find("zi");
                    break;
                case EnumColor.Orange:
                    icon_zhiye_bg = tf.Find("cheng");
                    break;
            }

            return icon_zhiye_bg;
        }
    }
}

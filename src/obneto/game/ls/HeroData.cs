#if UNITY_EDITOR
#define UNSAFE
#endif

using Lockstep;
using obneto.game.model;
using UnityEngine;

namespace obneto.game.ls {

    public struct HeroDamage {
        private HeroDamageType _type;
        private GroupCtrl _attackGroupCtrl;
        private HeroData _attackHeroData;
        private long _attackDamage;
        private long _attackDamagePercent;
        private string _attackName;

        public bool showBeike {
            get;
            set;
        }

        public bool showBaoji {
            get;
            set;
        }

        public static void Create(out HeroDamage damage, GroupCtrl attackGroupCtrl, HeroData attackHeroData) {
            damage = new HeroDamage() {
                _type = HeroDamageType.HeroDamage,
                _attackGroupCtrl = attackGroupCtrl,
                _attackHeroData = attackHeroData,
            };
        }

        public static void Create(out HeroDamage damage, GroupCtrl attackGroupCtrl, long attackDamage) {
            damage = new HeroDamage() {
                _type = HeroDamageType.BuffDamage,
                _attackGroupCtrl = attackGroupCtrl,
                _attackDamage = attackDamage,
            };
        }

        public static void Create(out HeroDamage damage, string attackName, long damageValue, long attackDamagePercent = 0) {
            damage = new HeroDamage() {
                _type = HeroDamageType.NPCDamage,
                _attackName = attackName,
                _attackDamage = damageValue,
                _attackDamagePercent = attackDamagePercent,
            };
        }

        public HeroDamageType type {
            get {
                return _type;
            }
        }

        public GroupCtrl attackGroupCtrl {
            get {
                return _attackGroupCtrl;
            }
        }

        public HeroData attackHeroData {
            get {
                return _attackHeroData;
            }
        }

        public long attackDamage {
            get {
                return _attackDamage;
            }
        }

        public long attackDamagePercent {
            get {
                return _attackDamagePercent;
            }
        }

        public string attackName {
            get {
                return _attackName;
            }
        }

        public string GetName() {
            if (attackGroupCtrl != null) {
                return attackGroupCtrl.name;
            }
            return attackName;
        }
    }

    public class HeroData {
        private HeroParam _param;
        private IUnit _iUnit;
        private ISkill _iSkill;

        private long _hpCur;
        private long _hpMax;
        private readonly long _hpMaxInit;
        private GroupCtrl _groupCtrl;

        private long _attackWithLevel;

        public bool breakBehaviorTreeOnce;
        public bool cannotUpdatePriorty;
        public BuffSystem buffSystem = null;
        public long speedAveraging;
        public long formationSpeed = (int)Lockstep.FixedMath.One;
        public bool isMovingFormation;
        public HeroAgent.MoveFormationType moveFormationType;
        public HeroAgent target = null;
        public bool moveNeedRotation = true;
        public int inDamgeDepth = 0;
        public int eatCount = 0;
        public Vector2d clickPos = Vector2d.zero;
        public bool touchClick = false;
        public Vector2d touchDragPoint = Vector2d.zero;
        public bool touchDrag = false;
        
        public MoveState moveState;
        public AttackState attackState;

        /// <summary>
        /// 攻击时, 朝向目标的方向
        /// </summary>
        public Vector2d attackTargetDirection = Vector2d.zero;

        /// <summary>
        /// 选中时, 英雄角度旋转类型
        /// </summary>
        public HeroAgent.RotType rotType;

        /// <summary>
        /// (不播放)下次要播放的他个技能
        /// </summary>
        public ISkill needPlaySkill;
        public Vector2d needPlaySkillPos;

        /// <summary>
        /// 延迟给buff_chixujiagongLock.buff_chixujiagongLockValue赋值
        /// </summary>
        public int chixujiagongSubFrame;

        /// <summary>
        /// 上一次攻击时间
        /// </summary>
        public int lastAttackTime;

        public HeroAgent.BornState bornState;
        public Vector2d bornStateZuandiPos;

        public bool buffJitui;
        public Vector2d buffJituiRot;
        public Vector2d buffJituiSpeed;

        private bool _forceDead;

        private int _biggerCount;
        public int subBiggerCountTime = -1;

        private int _recoveryTime;

        // buff
        public HeroData buff_chaofengAgent = null;
        public long buff_huifutisheng = 0;                  // 每秒恢复最大生命百分比
        public long buff_huansu = (int)FixedMath.One;       // 缓速叠加乘算
        public bool buff_yinbi = false;
        public bool buff_yinshen = false;
        public bool buff_group_yinshen = false;
        public long buff_chaofengJiansu = (int)FixedMath.One;
        public bool isAttacking = false;

        public bool buff_yaundidazhuan = false;

        private long _buff_tixingbianda = 0;
        public long buff_attackSpeedUp = 0;
        public long buff_attackAdd = 0;
        public bool buff_yidongxianzhi = false;
        public long buff_chixujiagong = 0;      // 持续攻击
        public int buff_chixujiagongCount = 0;
        public bool buff_xuanyun = false;
        public HeroData buff_chixujiagongLock = null;
        public long buff_chixujiagongLockValue = 0;
        public HeroData buff_goudaoshenbianAgent = null;
        public long buff_chixujiagongPercent = 0;

        public int formationCount;
        public int shucongId = -1;
        public long buff_fengkou = (int)FixedMath.One;

        public HeroData(HeroParam param) {
            _param = param;
            _groupCtrl = param.groupCtrl;
            _iUnit = _param.iUnit;
            _iSkill = _iUnit.iSkill;
            _biggerCount = 0;
            _attackWithLevel = GetHp(FixedMath.Create(_iUnit.attack), _iUnit.attackUpgrade, level);
            _hpMax = GetHp(FixedMath.Create(_iUnit.hp), _iUnit.hpUpgrade, level);
            _hpCur = _hpMax;
            _hpMaxInit = _hpMax;
            UpdateRadius();
            UpdateHpMax();
        }

        /// <summary>
        /// 英雄等级
        /// </summary>
        public int level {
            get {
                return _param.level;
            }
        }

        private static long GetHp(long hp, long hpUpgrade, int level) {
            if (level <= 1 || hpUpgrade == 0) {
                return hp;
            }
            for (int i = 1; i < level; i++) {
                hp = FixedMath.Mul(hp, hpUpgrade);
            }
            return hp;
        }

        /// <summary>
        /// 英雄代理
        /// </summary>
        public HeroAgent heroAgent {
            get; set;
        }

        /// <summary>
        /// 是否激活
        /// </summary>
        public bool isActive {
            get {
                return heroAgent != null;
            }
        }

        public bool forceDead {
            get {
                return _forceDead;
            }
            set {
                _forceDead = value;
            }
        }

        /// <summary>
        /// 是否死亡
        /// </summary>
        public bool isDead {
            get {
                return _hpCur <= 0 || _forceDead;
            }
        }

        /// <summary>
        /// 当前生命
        /// </summary>
        [Lockstep.Lockstep]
        public long hpCur {
            get {
                return _hpCur;
            }
        }

        public long __hpCur {
            set {
                _hpCur = value;
            }
        }

        /// <summary>
        /// 最大生命
        /// </summary>
        public long hpMax {
            get {
                return _hpMax;
            }
        }

        /// <summary>
        /// 生命已满
        /// </summary>
        public bool hpFull {
            get {
                return _hpCur >= _hpMax;
            }
        }

        public void ClearHp() {
            _hpCur = 0;
        }

        /// <summary>
        /// 生命是否小于指定百分比
        /// </summary>
        /// <param name="percent">The specified percentage.</param>
        public bool isHpLess(long percent) {
            return hpCur <= FixedMath.Mul(hpMax, percent);
        }

        public void UpdateHpMax() {
            var oldHpMax = _hpMax;
            var outerCoefficient = _groupCtrl.buff_shengmingtisheng;
            var innerCoefficient = FixedMath.One;
            for (var i = 0; i < biggerCount; i++) {
                innerCoefficient = FixedMath.Mul(innerCoefficient, FixedMath.One + _iUnit.hpGrow);
            }
            innerCoefficient = FixedMath.Mul(innerCoefficient, outerCoefficient);
            _hpMax = FixedMath.Mul(_hpMaxInit, innerCoefficient);
            if (_hpMax > oldHpMax) {
                _hpCur = FixedMath.Mul(_hpCur, _hpMax.Div(oldHpMax));
            }
            _hpCur = FixedMath.Clamp(_hpCur, 0, _hpMax);
        }

        /// <summary>
        /// 骑乘体型
        /// </summary>
        public int biggerCount {
            get {
                return _biggerCount;
            }
        }

        public void ChangeBigger(int bigger) {
            _biggerCount += bigger;
            if (_biggerCount < 0) {
                _biggerCount = 0;
            }
            UpdateRadius();
            UpdateHpMax();
        }

        private static long GetDamageValue(ref HeroDamage damage, HeroData beAttackHeroData) {
            if (damage.type == HeroDamageType.HeroDamage) {
                var attackHeroData = damage.attackHeroData;
                var iSkill = attackHeroData.iSkill;
                if (iSkill.skillTypeEnum == SkillType.Buff) {
                    return 0;
                }
                var attackIUnit = attackHeroData.iUnit;
                var attack = attackHeroData.curAttack;
                attack = attack + attackHeroData.buff_chixujiagongLockValue;
                var weaponType = attackIUnit.weaponType;
                var armorType = beAttackHeroData.iUnit.armorType;
                var damageCalc = (long)LSData.GetDamageCalc(weaponType, armorType);
                var attackValue = FixedMath.Mul(damageCalc, attack);
                // 暴击
                var isCrit = false;
                if (LSData.RandomOneInValue(attackIUnit.crit)) {
                    attackValue = FixedMath.Mul(attackValue, attackIUnit.critDamage);
                    isCrit = true;
                }
                if (iSkill.skillTypeEnum == SkillType.Physics) {
                    attackValue = -attackValue;
                    damage.showBeike = (damageCalc > FixedMath.One);
                    damage.showBaoji = isCrit;
                }
                return attackValue;
            }
            return -(damage.attackDamage + FixedMath.Mul(beAttackHeroData.hpMax, damage.attackDamagePercent));
        }

        public long OnDamage(ref HeroDamage damage) {
            var hpValue = GetDamageValue(ref damage, this);
            _hpCur += hpValue;
            _hpCur = ClampHp(_hpCur, 0, _hpMax);
            return hpValue;
        }

        public void OnHealPercent(long percent) {
            _hpCur += FixedMath.Mul(_hpMax, percent);
            _hpCur = ClampHp(_hpCur, 0, _hpMax);
        }

        private static long ClampHp(long value, long min, long max) {
            // 小于1, 小数位为0, 就会被判定为未开始
            if (value < FixedMath.One) {
                return 0;
            }
            return FixedMath.Clamp(value, min, max);
        }

        /// <summary>
        /// 回血
        /// </summary>
        public bool Recovery() {
            bool updateTip = false;
            if (_recoveryTime++ >= 15) {
                // 进入回血区, 回血
                if (LSBattleManager.iScene.isUnitRecovery) {
                    _hpCur += FixedMath.Mul(_hpMax, FixedMath.Mul(iUnit.hpRecovery, FixedMath.One + buff_huifutisheng));
                    updateTip = true;
                } else if (buff_huifutisheng > 0) {
                    _hpCur += FixedMath.Mul(_hpMax, FixedMath.Mul(iUnit.hpRecovery, FixedMath.One + buff_huifutisheng));
                    updateTip = true;
                }
                _hpCur = FixedMath.Clamp(_hpCur, 0, _hpMax);
                _recoveryTime = 0;
            }
            return updateTip;
        }

        public long buff_tixingbianda {
            get {
                return _buff_tixingbianda;
            }
            set {
                _buff_tixingbianda = value;
                UpdateRadius();
            }
        }

        public IUnitSkin iUnitSkin {
            get {
                return _param.iSkin;
            }
        }

        /// <summary>
        /// 攻击范围
        /// </summary>
        public long attackRange {
            get {
                return _iUnit.attackRange;
            }
        }

        /// <summary>
        /// 最小攻击范围
        /// </summary>
        public long attackRangeMin {
            get {
                return _iUnit.attackRangeMin;
            }
        }

        /// <summary>
        /// 攻击范围
        /// </summary>
        public long hitRange {
            get {
                return _iSkill != null ? _iSkill.hitRange : 0;
            }
        }

        private long baseEffectScale {
            get {
                return _iUnit.baseEffectScale;
            }
        }

        /// <summary>
        /// 是否是奶口
        /// </summary>
        public bool isTreat {
            get {
                return _iSkill != null ? _iSkill.skillType == (int)SkillType.Cure : false;
            }
        }

        /// <summary>
        /// 加分
        /// </summary>
        public int subScore {
            get {
                return (1 + biggerCount) * _iUnit.killScore;
            }
        }

        /// <summary>
        /// 拥有子弹
        /// </summary>
        public bool hasBullet {
            get {
                return !string.IsNullOrEmpty(bullet);
            }
        }

        /// <summary>
        /// 子弹
        /// </summary> 
        public string bullet {
            get {
                return _iSkill != null ? _iSkill.skillBullet : string.Empty;
            }
        }

        /// <summary>
        /// 子弹速度
        /// </summary>
        public long bulletSpeed {
            get {
                return _iSkill != null ? _iSkill.bulletSpeed : 0;
            }
        }

        /// <summary>
        /// 子弹攻击范围
        /// </summary>
        public long bulletAttackRange {
            get {
                return _iSkill != null ? _iSkill.hitRange : 0;
            }
        }

        /// <summary>
        /// 子弹旋转
        /// </summary>
        public bool bulletRot {
            get {
                return _iSkill != null ? _iSkill.bulletRot : false;
            }
        }

        public TargetType targetType {
            get {
                return (TargetType)(_iSkill != null ? _iSkill.targetType : 0);
            }
        }

        public SkillType skillType {
            get {
                return (SkillType)(_iSkill != null ? _iSkill.skillType : 0);
            }
        }

        /// <summary>
        /// 是否队长
        /// </summary>
        public bool isCaptain {
            get {
                if (_iUnit != null && iUnit.isCaptain) {
                    return true;
                }
                return false;
            }
        }

        public IUnit iUnit {
            get {
                return _iUnit;
            }
        }

        public ISkill iSkill {
            get {
                return _iSkill;
            }
        }

        public int attackLength {
            get {
                return _iUnit.attackLengthFrame;
            }
        }

        public int curAttackInterval {
            get {
                return FixedMath.Mul(_iUnit.attackSpeed, 15).Div(FixedMath.One + buff_attackSpeedUp).ToInt();
            }
        }

        public long curSpeed {
            get {
                var speed = FixedMath.One;
                for (var i = 0; i < biggerCount; i++) {
                    speed = FixedMath.Mul(speed, FixedMath.One + _iUnit.moveSpeedGrow);
                }
                return FixedMath.Mul(_iUnit.moveSpeed, speed);
            }
        }

        private long _curScale;
        private long _curRadius;
        private float _curEffectScale;

        /// <summary>
        /// 当前体型
        /// </summary>
        public long curScale {
            get {
                return _curScale;
            }
        }

        /// <summary>
        /// 当前半径
        /// </summary>
        public long curRadius {
            get {
                return _curRadius;
            }
        }

        /// <summary>
        /// 当前特效体型
        /// </summary>
        public float curEffectScale {
            get {
                return _curEffectScale;
            }
        }

        /// <summary>
        /// 基础攻击力, 作为参考值, 每次里面可以缓存
        /// </summary>
        public long baseAttack {
            get {
                return _attackWithLevel;
            }
        }

        /// <summary>
        /// 当前攻击力
        /// </summary>
        public long curAttack {
            get {
                var curBigger = biggerCount;
                if (iUnit.attackUseKingBig && isActive && heroAgent.groupCtrl.isActive) {
                    curBigger = heroAgent.groupCtrl.captain.heroData.biggerCount;
                }
                var innerCoefficient = FixedMath.One;
                for (var i = 0; i < curBigger; i++) {
                    innerCoefficient = FixedMath.Mul(innerCoefficient, FixedMath.One + _iUnit.attackGrow);
                }
                var attack = FixedMath.Mul(baseAttack, innerCoefficient);
                attack = FixedMath.Mul(attack, FixedMath.One + buff_attackAdd + buff_chixujiagongPercent) + buff_chixujiagong;
                attack = FixedMath.Mul(attack, _groupCtrl.buff_gongjitisheng);
                return attack;
            }
        }

        // 体型改变时重新计算一次数据
        private void UpdateRadius() {
            _curScale = FixedMath.Mul(FixedMath.One + FixedMath.Mul(_iUnit.scaleGrow, biggerCount), FixedMath.One + buff_tixingbianda);
            _curRadius = FixedMath.Mul(_iUnit.radius, _curScale);
            _curEffectScale = FixedMath.ToFloat(baseEffectScale) * FixedMath.ToFloat(_curScale);
        }

        public struct ReadySkill {
            public int index;
            public Vector2d skillOffset;
            public ISkill iSkill;
        }

        public static HeroData.ReadySkill readySkillNull = new HeroData.ReadySkill();
        
        public bool isPlayOtherSkill;

        public FastList<int> otherSkillCD;
        public FastList<int> otherSkillCDMax;
        public FastList<bool> otherSkillCDReady;
        public FastQueue<HeroData.ReadySkill> readySkillQueue;

        public void InitializeOtherSkill() {
            for (int i = 0; i < iUnit.otherISkills.Length; ++i) {
                ISkill iSkill = iUnit.otherISkills[i];
                otherSkillCD.Add(0);
                otherSkillCDMax.Add(LSSetting.DebugCaptainSkillCD > 0 ? LSSetting.DebugCaptainSkillCD : LSExtends.ToFrame(GroupLineup.GetUpgrade(level, iSkill.cooldown, iSkill.cooldownUpgrade)));
                otherSkillCDReady.Add(false);   // 是否满足释放条件
            }
        }

        public void SimulateOtherSkill() {
            for (int i = 0; i < iUnit.otherISkills.Length; ++i) {
                if (otherSkillCD[i] < otherSkillCDMax[i]) {
                    otherSkillCD[i]++;
                }
            }
        }

        /// <summary>
        /// 是否需要释放额外技能
        /// </summary>
        public bool needPlayOtherSkill {
            get {
                // 拥有额外技能, 技能CD完成
                if ((iUnit.otherISkills != null) && !heroAgent.buff_chaofeng && !heroAgent.isAttacking) {
                    // 只要能寻找到一次, 就记录
                    if (readySkillQueue.Count == 0) {
                        for (int i = 0; i < iUnit.otherISkills.Length; ++i) {
                            if (otherSkillCD[i] >= otherSkillCDMax[i] && !otherSkillCDReady[i]) {
                                FindOtherSkillTarget(i);
                            }
                        }
                    }
                    return readySkillQueue.Count > 0;
                }
                return false;
            }
        }

        private void FindOtherSkillTarget(int i) {
            ISkill iSkill = iUnit.otherISkills[i];
            long skillRange = iSkill.aiSkillRange;
            long aiSkillParam = iSkill.aiSkillParam;
            GroupCtrl groupCtrl = heroAgent.groupCtrl;
            Vector2d selfPosition = heroAgent.Body.Position;
            long range = skillRange - aiSkillParam;
            HeroAgent other = LSInfluenceManager.ScanEnemy(heroAgent, selfPosition, range);
            if (other != null) {
                long angle = FixedMath.Mul(LSUtility.GetRandomOne(), 411774L);
                long randomRange = FixedMath.Mul(LSUtility.GetRandomOne(), aiSkillParam);
                Vector2d offset = new Vector2d(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle)) * randomRange;
                Vector2d skillOffset = other.Body.Position - selfPosition + offset;
                otherSkillCDReady[i] = true;
                readySkillQueue.Add(new ReadySkill() { index = i, skillOffset = skillOffset, iSkill = iUnit.otherISkills[i] });
            }
        }

        public bool PopReadyOtherSkill(out ReadySkill readySkill) {
            if (readySkillQueue.Count > 0) {
                readySkill = readySkillQueue.Pop();
                otherSkillCDReady[readySkill.index] = false;
                otherSkillCD[readySkill.index] = 0;
                return true;
            }
            readySkill = readySkillNull;
            return false;
        }

        public void DeactivateOtherSkill() {

        }


    }
}

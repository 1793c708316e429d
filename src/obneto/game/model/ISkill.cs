/*
 * Holds one skill definition as a protobuf-net contract, with each serialized field paired to a
 * numeric wire tag. On top of those fields it adds values that are computed on first read and then
 * cached per instance: enum views of raw ints, the summoned unit looked up by id, a buff parameter
 * list built from the two hit-buff slots, and AssetName handles for particles, UI effects and
 * sounds. The skin-aware getters first try an asset name with the skin's prefab appended, then
 * fall back to the plain name, and remember the outcome per skin, including a miss. Nothing shown
 * here clears these caches, so changing a source field after its derived value has been read
 * leaves the old result in place.
 */
using System.Collections.Generic;
using System;
using obneto.game.ls;
using obneto.game.tcp.pro;
using ProtoBuf;
using UnityEngine;

namespace obneto.game.model{
    /// <summary>
    /// Wire compatibility depends on the tag numbers in the ProtoMember attributes, not on
    /// declaration order. Tags 151–154, 171–172 and 201–203 sit in the member list next to the low
    /// tags they group with, and no member in this class uses 5, 8 or 62. Because the class
    /// implements IExtensible, protobuf-net keeps any tag it does not recognise in extensionObject
    /// instead of discarding it.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="ISkill")]
    [Serializable]
    public class ISkill :ProtoBuf.IExtensible, IBuffParams
    {
		/// <summary>
		/// Backing field for id; idHash derives from it and stores the result, so id must be set
		/// before idHash is first read.
		/// </summary>
		string _id;
		/// <summary>
		/// IsRequired = true makes protobuf-net write the value even when it equals the type
		/// default, so a zero or false is still sent on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name ="id", DataFormat = DataFormat.Default)]
		public string id
		{
			get { return _id; }
			set { _id = value; }
		}
			
		int _shortId;
		/// <summary>
		/// TwosComplement encodes the int as a plain varint: small non-negative values take one or
		/// two bytes, but any negative value takes ten bytes because it is sign-extended to 64
		/// bits.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name ="shortId", DataFormat = DataFormat.TwosComplement)]
		public int shortId
		{
			get { return _shortId; }
			set { _shortId = value; }
		}
		string _name;
		[ProtoMember(3, IsRequired = true, Name ="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		string _icon;
		[ProtoMember(4, IsRequired = true, Name ="icon", DataFormat = DataFormat.Default)]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// The raw type field is separate from skillType (tag 10); skillTypeEnum near the end of
		/// the class reads skillType, not this one.
		/// </summary>
		int _type;
		[ProtoMember(6, IsRequired = true, Name ="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		int _aiType;
		[ProtoMember(7, IsRequired = true, Name ="aiType", DataFormat = DataFormat.TwosComplement)]
		public int aiType
		{
			get { return _aiType; }
			set { _aiType = value; }
		}
		bool _isMelee;
		[ProtoMember(9, IsRequired = true, Name ="isMelee", DataFormat = DataFormat.Default)]
		public bool isMelee
		{
			get { return _isMelee; }
			set { _isMelee = value; }
		}
		int _skillType;
		[ProtoMember(10, IsRequired = true, Name ="skillType", DataFormat = DataFormat.TwosComplement)]
		public int skillType
		{
			get { return _skillType; }
			set { _skillType = value; }
		}
		int _targetType;
		[ProtoMember(11, IsRequired = true, Name ="targetType", DataFormat = DataFormat.TwosComplement)]
		public int targetType
		{
			get { return _targetType; }
			set { _targetType = value; }
		}
		/// <summary>
		/// The same raw int is exposed unchanged through contactMask and validTargetEnum, so all
		/// three always agree.
		/// </summary>
		int _validTarget;
		[ProtoMember(12, IsRequired = true, Name ="validTarget", DataFormat = DataFormat.TwosComplement)]
		public int validTarget
		{
			get { return _validTarget; }
			set { _validTarget = value; }
		}
		long _cooldown;
		[ProtoMember(13, IsRequired = true, Name ="cooldown", DataFormat = DataFormat.TwosComplement)]
		public long cooldown
		{
			get { return _cooldown; }
			set { _cooldown = value; }
		}
		long _cooldownUpgrade;
		[ProtoMember(14, IsRequired = true, Name ="cooldownUpgrade", DataFormat = DataFormat.TwosComplement)]
		public long cooldownUpgrade
		{
			get { return _cooldownUpgrade; }
			set { _cooldownUpgrade = value; }
		}
		long _skillRange;
		[ProtoMember(15, IsRequired = true, Name ="skillRange", DataFormat = DataFormat.TwosComplement)]
		public long skillRange
		{
			get { return _skillRange; }
			set { _skillRange = value; }
		}
		long _aiSkillRange;
		/// <summary>
		/// Tag 151 follows skillRange in declaration order, but on the wire it sorts after every
		/// tag from 16 to 63.
		/// </summary>
		[ProtoMember(151, IsRequired = true, Name ="aiSkillRange", DataFormat = DataFormat.TwosComplement)]
		public long aiSkillRange
		{
			get { return _aiSkillRange; }
			set { _aiSkillRange = value; }
		}
		long _aiSkillParam;
		[ProtoMember(152, IsRequired = true, Name ="aiSkillParam", DataFormat = DataFormat.TwosComplement)]
		public long aiSkillParam
		{
			get { return _aiSkillParam; }
			set { _aiSkillParam = value; }
		}
		long _skillLength;
		[ProtoMember(153, IsRequired = true, Name ="skillLength", DataFormat = DataFormat.TwosComplement)]
		public long skillLength
		{
			get { return _skillLength; }
			set { _skillLength = value; }
		}
		long _skillKeyFrame;
		[ProtoMember(154, IsRequired = true, Name ="skillKeyFrame", DataFormat = DataFormat.TwosComplement)]
		public long skillKeyFrame
		{
			get { return _skillKeyFrame; }
			set { _skillKeyFrame = value; }
		}
		string _castEffect;
		[ProtoMember(16, IsRequired = true, Name ="castEffect", DataFormat = DataFormat.Default)]
		public string castEffect
		{
			get { return _castEffect; }
			set { _castEffect = value; }
		}
		string _castSound;
		[ProtoMember(17, IsRequired = true, Name ="castSound", DataFormat = DataFormat.Default)]
		public string castSound
		{
			get { return _castSound; }
			set { _castSound = value; }
		}
		long _emitDuration;
		[ProtoMember(171, IsRequired = true, Name ="emitDuration", DataFormat = DataFormat.TwosComplement)]
		public long emitDuration
		{
			get { return _emitDuration; }
			set { _emitDuration = value; }
		}
		long _emitInterval;
		[ProtoMember(172, IsRequired = true, Name ="emitInterval", DataFormat = DataFormat.TwosComplement)]
		public long emitInterval
		{
			get { return _emitInterval; }
			set { _emitInterval = value; }
		}
		string _emitEffect;
		[ProtoMember(18, IsRequired = true, Name ="emitEffect", DataFormat = DataFormat.Default)]
		public string emitEffect
		{
			get { return _emitEffect; }
			set { _emitEffect = value; }
		}
		long _emitTime;
		[ProtoMember(19, IsRequired = true, Name ="emitTime", DataFormat = DataFormat.TwosComplement)]
		public long emitTime
		{
			get { return _emitTime; }
			set { _emitTime = value; }
		}
		string _skillBullet;
		[ProtoMember(20, IsRequired = true, Name ="skillBullet", DataFormat = DataFormat.Default)]
		public string skillBullet
		{
			get { return _skillBullet; }
			set { _skillBullet = value; }
		}
		long _bulletPointX;
		[ProtoMember(201, IsRequired = true, Name ="bulletPointX", DataFormat = DataFormat.TwosComplement)]
		public long bulletPointX
		{
			get { return _bulletPointX; }
			set { _bulletPointX = value; }
		}
		long _bulletPointY;
		[ProtoMember(202, IsRequired = true, Name ="bulletPointY", DataFormat = DataFormat.TwosComplement)]
		public long bulletPointY
		{
			get { return _bulletPointY; }
			set { _bulletPointY = value; }
		}
		string _bulletVanishEffect;
		[ProtoMember(203, IsRequired = true, Name ="bulletVanishEffect", DataFormat = DataFormat.Default)]
		public string bulletVanishEffect
		{
			get { return _bulletVanishEffect; }
			set { _bulletVanishEffect = value; }
		}
		bool _isHide;
		[ProtoMember(21, IsRequired = true, Name ="isHide", DataFormat = DataFormat.Default)]
		public bool isHide
		{
			get { return _isHide; }
			set { _isHide = value; }
		}
		long _bulletSpeed;
		[ProtoMember(22, IsRequired = true, Name ="bulletSpeed", DataFormat = DataFormat.TwosComplement)]
		public long bulletSpeed
		{
			get { return _bulletSpeed; }
			set { _bulletSpeed = value; }
		}
		int _bulletType;
		[ProtoMember(23, IsRequired = true, Name ="bulletType", DataFormat = DataFormat.TwosComplement)]
		public int bulletType
		{
			get { return _bulletType; }
			set { _bulletType = value; }
		}
		int _bulletLinkType;
		[ProtoMember(24, IsRequired = true, Name ="bulletLinkType", DataFormat = DataFormat.TwosComplement)]
		public int bulletLinkType
		{
			get { return _bulletLinkType; }
			set { _bulletLinkType = value; }
		}
		string _targetEffectUI;
		[ProtoMember(25, IsRequired = true, Name ="targetEffectUI", DataFormat = DataFormat.Default)]
		public string targetEffectUI
		{
			get { return _targetEffectUI; }
			set { _targetEffectUI = value; }
		}
		string _targetEffectHongUI;
		[ProtoMember(26, IsRequired = true, Name ="targetEffectHongUI", DataFormat = DataFormat.Default)]
		public string targetEffectHongUI
		{
			get { return _targetEffectHongUI; }
			set { _targetEffectHongUI = value; }
		}
		string _bulletSound;
		[ProtoMember(27, IsRequired = true, Name ="bulletSound", DataFormat = DataFormat.Default)]
		public string bulletSound
		{
			get { return _bulletSound; }
			set { _bulletSound = value; }
		}
		bool _bulletRot;
		[ProtoMember(28, IsRequired = true, Name ="bulletRot", DataFormat = DataFormat.Default)]
		public bool bulletRot
		{
			get { return _bulletRot; }
			set { _bulletRot = value; }
		}
		long _triggerRange;
		[ProtoMember(29, IsRequired = true, Name ="triggerRange", DataFormat = DataFormat.TwosComplement)]
		public long triggerRange
		{
			get { return _triggerRange; }
			set { _triggerRange = value; }
		}
		long _triggerTime;
		[ProtoMember(30, IsRequired = true, Name ="triggerTime", DataFormat = DataFormat.TwosComplement)]
		public long triggerTime
		{
			get { return _triggerTime; }
			set { _triggerTime = value; }
		}
		string _triggerEffect;
		[ProtoMember(31, IsRequired = true, Name ="triggerEffect", DataFormat = DataFormat.Default)]
		public string triggerEffect
		{
			get { return _triggerEffect; }
			set { _triggerEffect = value; }
		}
		string _triggerSound;
		[ProtoMember(32, IsRequired = true, Name ="triggerSound", DataFormat = DataFormat.Default)]
		public string triggerSound
		{
			get { return _triggerSound; }
			set { _triggerSound = value; }
		}
		long _hitRange;
		[ProtoMember(33, IsRequired = true, Name ="hitRange", DataFormat = DataFormat.TwosComplement)]
		public long hitRange
		{
			get { return _hitRange; }
			set { _hitRange = value; }
		}
		string _fallEffect;
		[ProtoMember(34, IsRequired = true, Name ="fallEffect", DataFormat = DataFormat.Default)]
		public string fallEffect
		{
			get { return _fallEffect; }
			set { _fallEffect = value; }
		}
		long _fallTime;
		[ProtoMember(35, IsRequired = true, Name ="fallTime", DataFormat = DataFormat.TwosComplement)]
		public long fallTime
		{
			get { return _fallTime; }
			set { _fallTime = value; }
		}
		long _fallDuration;
		[ProtoMember(36, IsRequired = true, Name ="fallDuration", DataFormat = DataFormat.TwosComplement)]
		public long fallDuration
		{
			get { return _fallDuration; }
			set { _fallDuration = value; }
		}
		/// <summary>
		/// An item id. summonIUnit resolves it through ProtoItemManager; an empty or null value
		/// means the skill summons nothing.
		/// </summary>
		string _summonUnit;
		[ProtoMember(37, IsRequired = true, Name ="summonUnit", DataFormat = DataFormat.Default)]
		public string summonUnit
		{
			get { return _summonUnit; }
			set { _summonUnit = value; }
		}
		int _storeCount;
		[ProtoMember(38, IsRequired = true, Name ="storeCount", DataFormat = DataFormat.TwosComplement)]
		public int storeCount
		{
			get { return _storeCount; }
			set { _storeCount = value; }
		}
		long _destoryTime;
		[ProtoMember(39, IsRequired = true, Name ="destoryTime", DataFormat = DataFormat.TwosComplement)]
		public long destoryTime
		{
			get { return _destoryTime; }
			set { _destoryTime = value; }
		}
		long _hitInterval;
		[ProtoMember(40, IsRequired = true, Name ="hitInterval", DataFormat = DataFormat.TwosComplement)]
		public long hitInterval
		{
			get { return _hitInterval; }
			set { _hitInterval = value; }
		}
		string _hitEffect;
		[ProtoMember(41, IsRequired = true, Name ="hitEffect", DataFormat = DataFormat.Default)]
		public string hitEffect
		{
			get { return _hitEffect; }
			set { _hitEffect = value; }
		}
		bool _hitEffectFollow;
		[ProtoMember(42, IsRequired = true, Name ="hitEffectFollow", DataFormat = DataFormat.Default)]
		public bool hitEffectFollow
		{
			get { return _hitEffectFollow; }
			set { _hitEffectFollow = value; }
		}
		string _hitSound;
		[ProtoMember(43, IsRequired = true, Name ="hitSound", DataFormat = DataFormat.Default)]
		public string hitSound
		{
			get { return _hitSound; }
			set { _hitSound = value; }
		}
		/// <summary>
		/// Buff index for the first hit-buff slot, checked with LSData.HasBuff and resolved with
		/// LSData.GetIBuffFromIndex. The hitBuff* fields from tag 44 to 52 configure this slot.
		/// </summary>
		int _hitBuff;
		[ProtoMember(44, IsRequired = true, Name ="hitBuff", DataFormat = DataFormat.TwosComplement)]
		public int hitBuff
		{
			get { return _hitBuff; }
			set { _hitBuff = value; }
		}
		int _hitBuffTarget;
		[ProtoMember(45, IsRequired = true, Name ="hitBuffTarget", DataFormat = DataFormat.TwosComplement)]
		public int hitBuffTarget
		{
			get { return _hitBuffTarget; }
			set { _hitBuffTarget = value; }
		}
		long _hitBuffRate;
		[ProtoMember(46, IsRequired = true, Name ="hitBuffRate", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffRate
		{
			get { return _hitBuffRate; }
			set { _hitBuffRate = value; }
		}
		long _hitBuffTime;
		[ProtoMember(47, IsRequired = true, Name ="hitBuffTime", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffTime
		{
			get { return _hitBuffTime; }
			set { _hitBuffTime = value; }
		}
		long _hitBuffTimeUpgrade;
		[ProtoMember(48, IsRequired = true, Name ="hitBuffTimeUpgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffTimeUpgrade
		{
			get { return _hitBuffTimeUpgrade; }
			set { _hitBuffTimeUpgrade = value; }
		}
		long _hitBuffParam;
		[ProtoMember(49, IsRequired = true, Name ="hitBuffParam", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffParam
		{
			get { return _hitBuffParam; }
			set { _hitBuffParam = value; }
		}
		long _hitBuffParamUpgrade;
		[ProtoMember(50, IsRequired = true, Name ="hitBuffParamUpgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffParamUpgrade
		{
			get { return _hitBuffParamUpgrade; }
			set { _hitBuffParamUpgrade = value; }
		}
		long _hitBuffParam2;
		[ProtoMember(51, IsRequired = true, Name ="hitBuffParam2", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffParam2
		{
			get { return _hitBuffParam2; }
			set { _hitBuffParam2 = value; }
		}
		long _hitBuffParam2Upgrade;
		[ProtoMember(52, IsRequired = true, Name ="hitBuffParam2Upgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuffParam2Upgrade
		{
			get { return _hitBuffParam2Upgrade; }
			set { _hitBuffParam2Upgrade = value; }
		}
		/// <summary>
		/// Second hit-buff slot. It mirrors hitBuff and its settings (tags 53–61), and buffParams
		/// places it after the first slot.
		/// </summary>
		int _hitBuff2;
		[ProtoMember(53, IsRequired = true, Name ="hitBuff2", DataFormat = DataFormat.TwosComplement)]
		public int hitBuff2
		{
			get { return _hitBuff2; }
			set { _hitBuff2 = value; }
		}
		int _hitBuff2Target;
		[ProtoMember(54, IsRequired = true, Name ="hitBuff2Target", DataFormat = DataFormat.TwosComplement)]
		public int hitBuff2Target
		{
			get { return _hitBuff2Target; }
			set { _hitBuff2Target = value; }
		}
		long _hitBuff2Rate;
		[ProtoMember(55, IsRequired = true, Name ="hitBuff2Rate", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2Rate
		{
			get { return _hitBuff2Rate; }
			set { _hitBuff2Rate = value; }
		}
		long _hitBuff2Time;
		[ProtoMember(56, IsRequired = true, Name ="hitBuff2Time", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2Time
		{
			get { return _hitBuff2Time; }
			set { _hitBuff2Time = value; }
		}
		long _hitBuff2TimeUpgrade;
		[ProtoMember(57, IsRequired = true, Name ="hitBuff2TimeUpgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2TimeUpgrade
		{
			get { return _hitBuff2TimeUpgrade; }
			set { _hitBuff2TimeUpgrade = value; }
		}
		long _hitBuff2Param;
		[ProtoMember(58, IsRequired = true, Name ="hitBuff2Param", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2Param
		{
			get { return _hitBuff2Param; }
			set { _hitBuff2Param = value; }
		}
		long _hitBuff2ParamUpgrade;
		[ProtoMember(59, IsRequired = true, Name ="hitBuff2ParamUpgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2ParamUpgrade
		{
			get { return _hitBuff2ParamUpgrade; }
			set { _hitBuff2ParamUpgrade = value; }
		}
		long _hitBuff2Param2;
		[ProtoMember(60, IsRequired = true, Name ="hitBuff2Param2", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2Param2
		{
			get { return _hitBuff2Param2; }
			set { _hitBuff2Param2 = value; }
		}
		long _hitBuff2Param2Upgrade;
		[ProtoMember(61, IsRequired = true, Name ="hitBuff2Param2Upgrade", DataFormat = DataFormat.TwosComplement)]
		public long hitBuff2Param2Upgrade
		{
			get { return _hitBuff2Param2Upgrade; }
			set { _hitBuff2Param2Upgrade = value; }
		}
		string _description;
		[ProtoMember(63, IsRequired = true, Name ="description", DataFormat = DataFormat.Default)]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}
		/// <summary>
		/// Created only when protobuf-net asks with createIfMissing true, and used to hold fields
		/// whose tags this contract does not declare.
		/// </summary>
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Cached hash of id. The value 0 means "not computed yet".
        /// </summary>
        int _hash;
        /// <summary>
        /// The first read computes id.GetHashCode() and reuses it afterwards. If the hash happens
        /// to be 0, it is recomputed on every read. A null id throws NullReferenceException here,
        /// and setting id after the first read does not refresh the cached value.
        /// </summary>
        public int idHash
        {
            get
            {
                if (_hash == 0)
                {
                    _hash = id.GetHashCode();
                }
                return _hash;
            }
        }

        /// <summary>
        /// Plain casts with no range check: any stored int becomes an enum value, even one that
        /// matches no named member.
        /// </summary>
        public HitBuffTarget hitBuffTaragetEnum { get { return (HitBuffTarget)hitBuffTarget; } }
        public HitBuffTarget hitBuff2TargetEnum { get { return (HitBuffTarget)hitBuff2Target; } }
        public BulletLinkType bulletLinkTypeEnum { get { return (BulletLinkType)bulletLinkType; } }

        /// <summary>
        /// Returns validTarget exactly as stored. The name describes how callers use it; no
        /// conversion takes place.
        /// </summary>
        public int contactMask { get { return validTarget; } }
        /// <summary>
        /// Public, so code outside the class can set it directly; summonIUnit returns whatever is
        /// stored here once it is non-null.
        /// </summary>
        public IUnit _summonIUnit;
        /// <summary>
        /// Resolves summonUnit through ProtoItemManager.getIItem&lt;IUnit&gt; on first use. If the
        /// lookup returns null, it is tried again on every read, because the cache only counts as
        /// filled when it is non-null.
        /// </summary>
        public IUnit summonIUnit
        {
            get
            {
                if (_summonIUnit == null && !string.IsNullOrEmpty(summonUnit))
                {
                    _summonIUnit = ProtoItemManager.getIItem<IUnit>(summonUnit);
                }
                return _summonIUnit;
            }
        }
        public ValidTarget validTargetEnum { get { return (ValidTarget)validTarget; } }
        /// <summary>
        /// Caches for the skin-less results of GetCastEffectPath, GetHitEffectPath and
        /// GetBulletPath. They are separate instances from those behind castEffectPath,
        /// hitEffectPath and skillBulletPath, even though both are built from the same name.
        /// </summary>
        AssetName _e_castEffectPathNoSkin;
        AssetName _e_hitEffectPathNoSkin;
        AssetName _e_bulletPathNoSkill;
        /// <summary>
        /// When skin is null, returns a cached handle for castEffect with no Bundle.Exists check.
        /// With a skin, tries castEffect + skin.prefab, then castEffect alone, in the
        /// "battle/particle" bundle. Example: castEffect "a" and prefab "_s" try "a_s" first, then
        /// "a". The first name Bundle.Exists accepts is cached for that skin; if neither exists,
        /// null is cached, so later calls return null without checking again.
        /// </summary>
        public AssetName GetCastEffectPath(IUnitSkin skin)
        {
            var name = castEffect;
            // An empty name returns null before any cache is touched, so nothing is recorded for
            // it.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (skin == null)
            {
                if (_e_castEffectPathNoSkin == null)
                {
                   _e_castEffectPathNoSkin = new AssetName("battle/particle", name);
                }
                return _e_castEffectPathNoSkin;
            }
            // TryGetValue returns true for a cached null as well, which is how a remembered miss
            // skips the existence checks on later calls.
            AssetName assetName;
            if (!_e_castEffectPath.TryGetValue(skin, out assetName))
            {
                assetName = new AssetName("battle/particle", null); ;
                // The same AssetName instance is renamed between attempts. The stored entry
                // therefore carries whichever name passed the check.
                assetName.assetName = name + skin.prefab;
                if(skin!=null && Bundle.Exists(assetName))
                {
                    _e_castEffectPath[skin] = assetName;
                    return assetName;
                }
                assetName.assetName = name;
                if (Bundle.Exists(assetName))
                {
                    _e_castEffectPath[skin] = assetName;
                    return assetName;
                }
                assetName = null;
                _e_castEffectPath[skin] = assetName;
            }

            return assetName;

        }
        /// <summary>
        /// Follows the same skin-then-plain search as GetCastEffectPath, with its own per-skin
        /// dictionary. With a null skin, it delegates to emitEffectPath, which builds a handle
        /// without checking the bundle.
        /// </summary>
        public AssetName GetEmitEffectPath(IUnitSkin skin)
        {
            var name = emitEffect;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (skin == null)
            {
                return emitEffectPath;
            }
            AssetName assetName;
            // Keys are matched using IUnitSkin's equality. Unless that type overrides Equals, each
            // distinct skin object gets its own entry.
            if (!_e_emitEffectPathDict.TryGetValue(skin, out assetName))
            {
                assetName = new AssetName("battle/particle", null); ;
                assetName.assetName = name + skin.prefab;
                if(skin!=null && Bundle.Exists(assetName))
                {
                    _e_emitEffectPathDict[skin] = assetName;
                    return assetName;
                }
                assetName.assetName = name;
                if (Bundle.Exists(assetName))
                {
                    _e_emitEffectPathDict[skin] = assetName;
                    return assetName;
                }
                assetName = null;
                _e_emitEffectPathDict[skin] = assetName;

            }
            return assetName;
        }
        /// <summary>
        /// Backing fields for the lazily built path properties below. Each is filled only when its
        /// source string is non-empty and stays null otherwise.
        /// </summary>
        AssetName _e_emitEffect;
        AssetName _e_fallEffect;
        AssetName _e_targetEffectUI;
        AssetName _e_targetEffectHong;
        AssetName _e_castEffect;
        AssetName _e_triggerEffect;
        AssetName _e_skillBullet;
        AssetName _e_castSoundAssetName;
        AssetName _e_triggerSoundAssetName;
        AssetName _e_hitEffect;
        AssetName _e_hitSoundAssetName;

        /// <summary>
        /// Per-skin result caches, one for each asset kind. A null value records "no asset found"
        /// for that skin. Entries are added and never removed here, so each dictionary grows by one
        /// entry per distinct skin queried.
        /// </summary>
        Dictionary<IUnitSkin, AssetName> _e_castEffectPath = new Dictionary<IUnitSkin, AssetName>();
        Dictionary<IUnitSkin, AssetName> _e_emitEffectPathDict = new Dictionary<IUnitSkin, AssetName>();

        Dictionary<IUnitSkin, AssetName> _e_hitEffectPath = new Dictionary<IUnitSkin, AssetName>();
        Dictionary<IUnitSkin, AssetName> _e_bulletPath = new Dictionary<IUnitSkin, AssetName>();
        Dictionary<IUnitSkin, AssetName> _e_fallEffectSKin = new Dictionary<IUnitSkin, AssetName>();
        /// <summary>
        /// With a skin, tries four names in order in "battle/particle": hitEffect + prefab,
        /// hitEffect, "pugong_beida" + prefab, then "pugong_beida". The first one that exists is
        /// cached for the skin, and null is cached if none exists. The fixed fallback is reached
        /// only on the skin path and only when hitEffect is non-empty; an empty hitEffect returns
        /// null first, and a null skin gets the unchecked plain name.
        /// </summary>
        public AssetName GetHitEffectPath(IUnitSkin skin)
        {
            var name = hitEffect;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (skin == null)
            {
                if (_e_hitEffectPathNoSkin == null)
                {
                    _e_hitEffectPathNoSkin = new AssetName("battle/particle", name);
                }
                return _e_hitEffectPathNoSkin;
            }
            AssetName assetName;
            if (!_e_hitEffectPath.TryGetValue(skin, out assetName))
            {
                assetName = new AssetName("battle/particle", null);
                assetName.assetName = name + skin.prefab;
                if(skin!=null && Bundle.Exists(assetName))
                {
                    _e_hitEffectPath[skin] = assetName;
                    return assetName;
                }
                assetName.assetName = name;
                if (Bundle.Exists(assetName))
                {
                    _e_hitEffectPath[skin] = assetName;
                    return assetName;
                }
                // The hitEffect-based names have both failed at this point; from here the same
                // AssetName instance is tried with the fixed fallback name.
                assetName.assetName = "pugong_beida" + skin.prefab;
                if (skin != null && Bundle.Exists(assetName))
                {
                    _e_hitEffectPath[skin] = assetName;
                    return assetName;
                }
                assetName.assetName = "pugong_beida";
                if (Bundle.Exists(assetName))
                {
                    _e_hitEffectPath[skin] = assetName;
                    return assetName;
                }
                assetName = null;
                _e_hitEffectPath[skin] = assetName;
            }
            return assetName;
        }

        /// <summary>
        /// Same search as GetCastEffectPath, applied to skillBullet. With a null skin, it uses
        /// _e_bulletPathNoSkill rather than the skillBulletPath property, so the two return
        /// different AssetName instances for the same name.
        /// </summary>
        public AssetName GetBulletPath(IUnitSkin skin)
        {
            var name = skillBullet;
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if(skin == null)
            {
                if(_e_bulletPathNoSkill == null)
                {
                    _e_bulletPathNoSkill = new AssetName("battle/particle", name);
                }
                return _e_bulletPathNoSkill;
            }
            AssetName assetName;
            if (!_e_bulletPath.TryGetValue(skin, out assetName))
            {
                assetName = new AssetName("battle/particle", null); ;
                assetName.assetName = name + skin.prefab;
                if(skin!=null && Bundle.Exists(assetName))
                {
                    _e_bulletPath[skin] = assetName;
                    return assetName;
                }
                assetName.assetName = name;
                if (Bundle.Exists(assetName))
                {
                    _e_bulletPath[skin] = assetName;
                    return assetName;
                }
                assetName = null;
                _e_bulletPath[skin] = assetName;
            }
            return assetName;
        }




        /// <summary>
        /// Resolves only the first slot (hitBuff); hitBuff2 is never consulted. Unlike buffParams,
        /// it skips the LSData.HasBuff check, so the result for an absent index is whatever
        /// GetIBuffFromIndex returns.
        /// </summary>
        public IBuff GetIBuff()
        {
            return LSData.GetIBuffFromIndex(hitBuff);
        }

        List<BuffParam> _e_buffParams;
        /// <summary>
        /// Built once and then returned as the same list instance on every read. A caller that
        /// modifies the list changes it for all later readers, and later edits to the hitBuff*
        /// fields are not reflected. Slot one is always added before slot two. Example: if only
        /// hitBuff2 passes HasBuff, the list holds one entry built from the hitBuff2 fields.
        /// </summary>
        public List<BuffParam> buffParams
        {
            get
            {
                var params_ = _e_buffParams;
                if(params_ == null)
                {
                    // First counts the slots that pass HasBuff so the list is created at exactly
                    // the right capacity; the same checks run again below to fill it.
                    var count = 0;
                    if (LSData.HasBuff(hitBuff))
                    {
                        count++;
                    }
                    if (LSData.HasBuff(hitBuff2))
                    {
                        count++;
                    }
                    params_ = new List<BuffParam>(count);
                    if (LSData.HasBuff(hitBuff))
                    {
                        var buff = LSData.GetIBuffFromIndex(hitBuff);
                        // Only the duration, value and value2 settings and their upgrade
                        // counterparts are copied. hitBuffTarget and hitBuffRate are not part of
                        // the BuffParam built here. The type comes from the resolved buff's
                        // buffType, not from anything stored on the skill.
                        params_.Add(new BuffParam
                        {
                            type = (BuffType)buff.buffType,
                            iBuff= buff,
                            duration = hitBuffTime,
                            durationUpgrade = hitBuffTimeUpgrade,
                            value = hitBuffParam,
                            valueUpgrade = hitBuffParamUpgrade,
                            value2 = hitBuffParam2,
                            value2Upgrade = hitBuffParam2Upgrade,
                        });
                    }
                    if (LSData.HasBuff(hitBuff2))
                    {
                        var buff = LSData.GetIBuffFromIndex(hitBuff2);
                        params_.Add(new BuffParam
                        {
                            type = (BuffType)buff.buffType,
                            iBuff = buff,
                            duration = hitBuff2Time,
                            durationUpgrade = hitBuff2TimeUpgrade,
                            value = hitBuff2Param,
                            valueUpgrade = hitBuff2ParamUpgrade,
                            value2 = hitBuff2Param2,
                            value2Upgrade = hitBuff2Param2Upgrade,
                        });
                    }
                    // Caching happens after both slots are handled, so if a lookup throws, the
                    // next read starts over from scratch.
                    _e_buffParams = params_;
                }

                return params_;
            }
        }

        /// <summary>
        /// Lazily wraps emitEffect in the "battle/particle" bundle without checking that the asset
        /// exists. It returns null while emitEffect is empty and keeps retrying on each read until
        /// it is non-empty.
        /// </summary>
        public AssetName emitEffectPath
        {
            get
            {
                if (_e_emitEffect == null && !string.IsNullOrEmpty(emitEffect))
                {
                    _e_emitEffect = new AssetName("battle/particle", emitEffect);
                }
                return _e_emitEffect;
            }
        }
        public AssetName fallEffectPath
        {
            get
            {
                if (_e_fallEffect == null && !string.IsNullOrEmpty(fallEffect))
                {
                    _e_fallEffect = new AssetName("battle/particle", fallEffect);
                }
                return _e_fallEffect;
            }
        }
        /// <summary>
        /// Same skin-then-plain search as the other skin-aware getters, stored in
        /// _e_fallEffectSKin. With a null skin, it falls back to fallEffectPath, which does not
        /// check that the asset exists.
        /// </summary>
        public AssetName GetFallEffectPath(IUnitSkin skin)
		{
			var name = fallEffect;
			if (string.IsNullOrEmpty (name)) {
				return null;
			}
			if (skin == null) {
				return fallEffectPath;
			}

			AssetName assetName;
			if (!_e_fallEffectSKin.TryGetValue (skin, out assetName)) {
				assetName = new AssetName ("battle/particle", null);
                assetName.assetName = name + skin.prefab;
                if(skin!=null && Bundle.Exists (assetName)) {
                    _e_fallEffectSKin [skin] = assetName;
                    return assetName;
                }
                assetName.assetName = name;
                if (Bundle.Exists (assetName)) {
                    _e_fallEffectSKin [skin] = assetName;
                    return assetName;
                }
                assetName = null;
                _e_fallEffectSKin [skin] = assetName;

			}
			return assetName;
		}

        /// <summary>
        /// UI target effects are read from the "battle/ui" bundle, not from "battle/particle".
        /// </summary>
        public AssetName targetEffectUIPath
        {
            get
            {
                if (_e_targetEffectUI == null && !string.IsNullOrEmpty(targetEffectUI))
                {
                    _e_targetEffectUI = new AssetName("battle/ui", targetEffectUI);
                }
                return _e_targetEffectUI;
            }
        }
        /// <summary>
        /// Separate from targetEffectUIPath; it wraps targetEffectHongUI in the same "battle/ui"
        /// bundle and has its own cache.
        /// </summary>
        public AssetName targetEffectHongUIPath
        {
            get
            {
                if (_e_targetEffectHong == null && !string.IsNullOrEmpty(targetEffectHongUI))
                {
                    _e_targetEffectHong = new AssetName("battle/ui", targetEffectHongUI);
                }
                return _e_targetEffectHong;
            }
        }
        /// <summary>
        /// Skin-independent and unchecked. GetCastEffectPath(null) returns a different cached
        /// instance built from the same name.
        /// </summary>
        public AssetName castEffectPath
        {
            get
            {
                if (_e_castEffect == null && !string.IsNullOrEmpty(castEffect))
                {
                    _e_castEffect = new AssetName("battle/particle", castEffect);
                }
                return _e_castEffect;
            }
        }
        public AssetName triggerEffectPath
        {
            get
            {
                if (_e_triggerEffect == null && !string.IsNullOrEmpty(triggerEffect))
                {
                    _e_triggerEffect = new AssetName("battle/particle", triggerEffect);
                }
                return _e_triggerEffect;
            }
        }
        public AssetName skillBulletPath
        {
            get
            {
                if (_e_skillBullet == null && !string.IsNullOrEmpty(skillBullet))
                {
                    _e_skillBullet = new AssetName("battle/particle", skillBullet);
                }
                return _e_skillBullet;
            }
        }

        /// <summary>
        /// Sound handles come from the "battle/sound" bundle. Like the particle properties, each
        /// one is built on first non-empty read and never re-validated.
        /// </summary>
        public AssetName castSoundAssetName
        {
            get
            {
                if(_e_castSoundAssetName == null && !string.IsNullOrEmpty(castSound))
                {
                    _e_castSoundAssetName = new AssetName("battle/sound", castSound);
                }
                return _e_castSoundAssetName;
            }
        }
        public AssetName triggerSoundAssetName
        {
            get
            {
                if(_e_triggerSoundAssetName == null && !string.IsNullOrEmpty(triggerSound))
                {
                    _e_triggerSoundAssetName = new AssetName("battle/sound", triggerSound);
                }
                return _e_triggerSoundAssetName;
            }
        }

        /// <summary>
        /// Skin-independent and without the fallback names that GetHitEffectPath uses: an empty
        /// hitEffect simply yields null here.
        /// </summary>
        public AssetName hitEffectPath
        {
            get
            {
                if (_e_hitEffect == null && !string.IsNullOrEmpty(hitEffect))
                {
                    _e_hitEffect = new AssetName("battle/particle", hitEffect);
                }
                return _e_hitEffect;
            }
        }
        public AssetName hitSoundAssetName
        {
            get
            {
                if (_e_hitSoundAssetName == null && !string.IsNullOrEmpty(hitSound))
                {
                    _e_hitSoundAssetName = new AssetName("battle/sound", hitSound);
                }
                return _e_hitSoundAssetName;
            }
        }
        /// <summary>
        /// Reads skillType (tag 10), not type (tag 6). As with the other casts, undefined values
        /// pass through unchanged.
        /// </summary>
        public SkillType skillTypeEnum { get { return (SkillType)skillType; } }

        /// <summary>
        /// Plain cast of bulletType with no range check, matching the other enum views.
        /// </summary>
        public BulletType bulletTypeEnum { get { return (BulletType)bulletType; } }

    }
}

/*
 * Describes one battle block as a protobuf-net message and adds lazily cached views over its raw
 * fields. Numeric codes are exposed as enum casts, and the effect index becomes at most one
 * BuffParam through LSData. Sound, prefab and particle names become AssetName values under fixed
 * folders, and spawn ids are resolved to other IBlock objects through ProtoItemManager. Each cache
 * is filled on the first read that finds data and is never cleared. The fields a cache reads must
 * therefore be set, and the lookup tables loaded, before that read.
 */
using System;
using System.Collections.Generic;
using obneto.game.ls;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.model {
    [Serializable]
    [ProtoBuf.ProtoContract(Name = "IBlock")]
    public class IBlock : ProtoBuf.IExtensible, IBuffParams {

        /// <summary>
        /// Cache for idHash, where 0 also means "not computed yet", so an id whose hash really is 0
        /// is rehashed on every read.
        /// </summary>
        private int _hash;
        /// <summary>
        /// Computes id.GetHashCode() once and reuses it. A null id throws NullReferenceException
        /// here, and changing id after the first read leaves the old hash in place.
        /// </summary>
        public int idHash {
            get {
                if (_hash == 0) {
                    _hash = id.GetHashCode();
                }
                return _hash;
            }
        }

        private string _id;
        private int _shortId;
        private string _name;
        private int _type;
        private int _layer;
        /// <summary>
        /// activeRect and collideRect are repeated int fields with no setter. protobuf-net fills
        /// these preset lists in place, and because packing is not requested, each element is
        /// written with its own tag.
        /// </summary>
        private readonly List<int> _activeRect = new List<int>();
        private string _prefab;
        private bool _canCross;
        private readonly List<int> _collideRect = new List<int>();
        private int _triggerType;
        private string _triggerUnit;
        /// <summary>
        /// spawnBlockList holds block ids and spawnBlockRate holds longs, both repeated. The class
        /// itself never checks that their lengths match.
        /// </summary>
        private readonly List<string> _spawnBlockList = new List<string>();
        private readonly List<long> _spawnBlockRate = new List<long>();
        private long _openTime;
        private long _closeTime;
        private long _execInterval;
        private long _propTime;
        private long _propRange;
        private string _propEffect1;
        private string _propEffect2;
        private string _effectSound;
        private string _otherSound;
        private int _validTarget;
        private int _effect;
        private long _effectRate;
        private long _effectTime;
        private long _effectValue;
        private long _effectValue2;
        private string _skill;
        private long _cooldown;
        private string _deadNotice;
        private string _tip;
        private long _tipYOffset;

        public IBlock() {
        }

        /// <summary>
        /// Required members are written even when they hold the type default. The tag number, not
        /// the property order, identifies each field on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "shortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int shortId {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = "name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = "type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = "layer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int layer {
            get { return _layer; }
            set { _layer = value; }
        }

        /// <summary>
        /// A repeated field is never marked required; an empty list simply writes nothing.
        /// </summary>
        [ProtoBuf.ProtoMember(8, Name = "activeRect", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> activeRect {
            get { return _activeRect; }
        }

        [ProtoBuf.ProtoMember(9, IsRequired = true, Name = "prefab", DataFormat = ProtoBuf.DataFormat.Default)]
        public string prefab {
            get { return _prefab; }
            set { _prefab = value; }
        }

        [ProtoBuf.ProtoMember(11, IsRequired = true, Name = "canCross", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool canCross {
            get { return _canCross; }
            set { _canCross = value; }
        }

        [ProtoBuf.ProtoMember(12, Name = "collideRect", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> collideRect {
            get { return _collideRect; }
        }

        [ProtoBuf.ProtoMember(13, IsRequired = true, Name = "triggerType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int triggerType {
            get { return _triggerType; }
            set { _triggerType = value; }
        }

        [ProtoBuf.ProtoMember(14, IsRequired = true, Name = "triggerUnit", DataFormat = ProtoBuf.DataFormat.Default)]
        public string triggerUnit {
            get { return _triggerUnit; }
            set { _triggerUnit = value; }
        }

        [ProtoBuf.ProtoMember(15, Name = "spawnBlockList", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<string> spawnBlockList {
            get { return _spawnBlockList; }
        }

        [ProtoBuf.ProtoMember(16, Name = "spawnBlockRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<long> spawnBlockRate {
            get { return _spawnBlockRate; }
        }

        /// <summary>
        /// The time and range values are longs in varint form; they carry no unit or range check,
        /// and a negative value takes ten bytes on the wire.
        /// </summary>
        [ProtoBuf.ProtoMember(17, IsRequired = true, Name = "openTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long openTime {
            get { return _openTime; }
            set { _openTime = value; }
        }

        [ProtoBuf.ProtoMember(18, IsRequired = true, Name = "closeTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long closeTime {
            get { return _closeTime; }
            set { _closeTime = value; }
        }

        [ProtoBuf.ProtoMember(19, IsRequired = true, Name = "execInterval", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long execInterval {
            get { return _execInterval; }
            set { _execInterval = value; }
        }

        [ProtoBuf.ProtoMember(20, IsRequired = true, Name = "propTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long propTime {
            get { return _propTime; }
            set { _propTime = value; }
        }

        [ProtoBuf.ProtoMember(21, IsRequired = true, Name = "propRange", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long propRange {
            get { return _propRange; }
            set { _propRange = value; }
        }

        [ProtoBuf.ProtoMember(22, IsRequired = true, Name = "propEffect1", DataFormat = ProtoBuf.DataFormat.Default)]
        public string propEffect1 {
            get { return _propEffect1; }
            set { _propEffect1 = value; }
        }

        [ProtoBuf.ProtoMember(23, IsRequired = true, Name = "propEffect2", DataFormat = ProtoBuf.DataFormat.Default)]
        public string propEffect2 {
            get { return _propEffect2; }
            set { _propEffect2 = value; }
        }

        [ProtoBuf.ProtoMember(24, IsRequired = true, Name = "effectSound", DataFormat = ProtoBuf.DataFormat.Default)]
        public string effectSound {
            get { return _effectSound; }
            set { _effectSound = value; }
        }

        [ProtoBuf.ProtoMember(25, IsRequired = true, Name = "otherSound", DataFormat = ProtoBuf.DataFormat.Default)]
        public string otherSound {
            get { return _otherSound; }
            set { _otherSound = value; }
        }

        [ProtoBuf.ProtoMember(26, IsRequired = true, Name = "validTarget", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int validTarget {
            get { return _validTarget; }
            set { _validTarget = value; }
        }

        [ProtoBuf.ProtoMember(27, IsRequired = true, Name = "effect", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int effect {
            get { return _effect; }
            set { _effect = value; }
        }

        [ProtoBuf.ProtoMember(28, IsRequired = true, Name = "effectRate", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long effectRate {
            get { return _effectRate; }
            set { _effectRate = value; }
        }

        [ProtoBuf.ProtoMember(29, IsRequired = true, Name = "effectTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long effectTime {
            get { return _effectTime; }
            set { _effectTime = value; }
        }

        [ProtoBuf.ProtoMember(30, IsRequired = true, Name = "effectValue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long effectValue {
            get { return _effectValue; }
            set { _effectValue = value; }
        }

        [ProtoBuf.ProtoMember(31, IsRequired = true, Name = "effectValue2", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long effectValue2 {
            get { return _effectValue2; }
            set { _effectValue2 = value; }
        }

        [ProtoBuf.ProtoMember(32, IsRequired = true, Name = "skill", DataFormat = ProtoBuf.DataFormat.Default)]
        public string skill {
            get { return _skill; }
            set { _skill = value; }
        }

        [ProtoBuf.ProtoMember(33, IsRequired = true, Name = "cooldown", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long cooldown {
            get { return _cooldown; }
            set { _cooldown = value; }
        }

        [ProtoBuf.ProtoMember(34, IsRequired = true, Name = "deadNotice", DataFormat = ProtoBuf.DataFormat.Default)]
        public string deadNotice {
            get { return _deadNotice; }
            set { _deadNotice = value; }
        }

        [ProtoBuf.ProtoMember(35, IsRequired = true, Name = "tip", DataFormat = ProtoBuf.DataFormat.Default)]
        public string tip {
            get { return _tip; }
            set { _tip = value; }
        }

        [ProtoBuf.ProtoMember(36, IsRequired = true, Name = "tipYOffset", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long tipYOffset {
            get { return _tipYOffset; }
            set { _tipYOffset = value; }
        }

        /// <summary>
        /// Returns the raw validTarget number unchanged, so contactMask and validTargetEnum read
        /// the same value in two forms.
        /// </summary>
        public int contactMask {
            get { return validTarget; }
        }

        /// <summary>
        /// An enum cast performs no range check: a code with no matching ValidTarget member still
        /// produces a value of that type.
        /// </summary>
        public ValidTarget validTargetEnum {
            get { return (ValidTarget) validTarget; }
        }

        /// <summary>
        /// Same unchecked cast as validTargetEnum, applied to triggerType.
        /// </summary>
        public TriggerType enumTriggerType {
            get { return (TriggerType) this.triggerType; }
        }

        /// <summary>
        /// Looks the buff up through LSData on every call instead of using the buffParams cache.
        /// </summary>
        public IBuff GetIBuff() {
            return LSData.GetIBuffFromIndex(effect);
        }

        private List<BuffParam> _e_buffParams;//effect使用的buff我们要求最多只有1个

        /// <summary>
        /// Builds the list once. If LSData.HasBuff(effect) is true, it holds one BuffParam with
        /// effectTime as duration, effectValue and effectValue2 as its values, and every upgrade
        /// term set to 0. For example, effect 3 with a known buff, effectTime 5000 and effectValue
        /// 20 gives one entry with duration 5000 and value 20. An unknown effect gives an empty,
        /// non-null list that is kept for all later reads.
        /// </summary>
        public List<BuffParam> buffParams {
            get {
                if (_e_buffParams == null) {
                    int count = 0;
                    // The same HasBuff check runs again below, so the capacity set here matches
                    // the number of entries actually added.
                    if (LSData.HasBuff(effect)) count++;

                    _e_buffParams = new List<BuffParam>(count);
                    if (LSData.HasBuff(effect)) {
                        IBuff iBuff = LSData.GetIBuffFromIndex(effect);
                        // The buff type comes from the IBuff that was looked up, not from any
                        // field of this block.
                        _e_buffParams.Add(new BuffParam() {
                            type = (BuffType) iBuff.buffType,
                                    iBuff = iBuff,
                                    duration = effectTime,
                                    durationUpgrade = 0,
                                    value = effectValue,
                                    valueUpgrade = 0,
                                    value2 = effectValue2,
                                    value2Upgrade = 0,
                        });
                    }

                }
                return _e_buffParams;
            }
        }


        /// <summary>
        /// Lets protobuf-net keep tags it does not recognise in extensionObject, which is declared
        /// at the end of the class.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }



        /// <summary>
        /// Both sound caches stay null while their source string is empty. An empty name therefore
        /// costs a string check on every read and yields null.
        /// </summary>
        private AssetName _e_effectSoundAssetName;

        private AssetName _e_triggerSoundAssetName;

        /// <summary>
        /// Built from effectSound in the battle/sound folder; callers get null when effectSound is
        /// null or empty.
        /// </summary>
        public AssetName effectSoundAssetName {
            get {
                if (_e_effectSoundAssetName == null && !string.IsNullOrEmpty(effectSound)) {
                    _e_effectSoundAssetName = new AssetName("battle/sound", effectSound);
                }
                return _e_effectSoundAssetName;
            }
        }

        /// <summary>
        /// Built from otherSound, in the same battle/sound folder as the effect sound.
        /// </summary>
        public AssetName triggerSoundAssetName {
            get {
                if (_e_triggerSoundAssetName == null && !string.IsNullOrEmpty(otherSound)) {
                    _e_triggerSoundAssetName = new AssetName("battle/sound", otherSound);
                }
                return _e_triggerSoundAssetName;
            }
        }

        /// <summary>
        /// NonSerialized keeps the resolved block list out of .NET field serialization, and
        /// protobuf-net skips it because it has no ProtoMember.
        /// </summary>
        [NonSerialized]
        private List<IBlock> _spawnBlockListCache;
        /// <summary>
        /// Resolves each spawnBlockList id through ProtoItemManager.getIItem&lt;IBlock&gt; once.
        /// Ids that return null are dropped, so for ids [a, b, c] with b unknown, the cache holds
        /// two blocks and its indexes no longer line up with spawnBlockRate. Because the list is
        /// built on the first read, the spawned blocks must already be loaded; blocks loaded later
        /// are not picked up.
        /// </summary>
        public List<IBlock> spawnBlockListCache {
            get {
                if (_spawnBlockListCache == null) {
                    // The capacity is the id count, which is the largest size the list can reach.
                    _spawnBlockListCache = new List<IBlock>(this.spawnBlockList.Count);
                    for (int i = 0; i < spawnBlockList.Count; i++) {
                        var sid = spawnBlockList[i];
                        var iblock = ProtoItemManager.getIItem<IBlock>(sid);
                        if (iblock != null) {
                            _spawnBlockListCache.Add(iblock);
                        }
                    }
                }
                return _spawnBlockListCache;
            }
        }

        public IBlockType typeEnum {
            get { return (IBlockType) type; }
        }


        /// <summary>
        /// Prefab assets sit under battle/ls; an empty prefab name yields null and is checked again
        /// on each read.
        /// </summary>
        private AssetName _prefabPath;
        public AssetName prefabPath {
            get {
                if (_prefabPath == null && !string.IsNullOrEmpty(prefab)) {
                    _prefabPath = new AssetName("battle/ls", prefab);
                }
                return _prefabPath;
            }
        }


        /// <summary>
        /// Both particle paths use the battle/particle folder and stay null until their effect name
        /// is non-empty.
        /// </summary>
        private AssetName _propEffect1Path;
        public AssetName propEffect1Path {
            get {
                if (_propEffect1Path == null && !string.IsNullOrEmpty(propEffect1)) {
                    _propEffect1Path = new AssetName("battle/particle", propEffect1);
                }
                return _propEffect1Path;
            }
        }

        private AssetName _propEffect2Path;
        public AssetName propEffect2Path {
            get {
                if (_propEffect2Path == null && !string.IsNullOrEmpty(propEffect2)) {
                    _propEffect2Path = new AssetName("battle/particle", propEffect2);
                }
                return _propEffect2Path;
            }
        }

        /// <summary>
        /// Holds wire fields that have no tag in this class; it stays null until protobuf-net asks
        /// for it with createIfMissing true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
    }

    /// <summary>
    /// IBlocks wraps a repeated IBlock field, so a whole table of blocks travels as one message.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = "IBlocks")]
    public class IBlocks : ProtoBuf.IExtensible {
        /// <summary>
        /// Created here and never replaced, so list is never null. Merging data into an existing
        /// IBlocks appends after the items it already holds.
        /// </summary>
        private readonly List<IBlock> _list = new List<IBlock>();

        public IBlocks() {
        }

        [ProtoBuf.ProtoMember(1, Name = "list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<IBlock> list {
            get { return _list; }
        }

        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

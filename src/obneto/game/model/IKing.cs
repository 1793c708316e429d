/*
 * Describes one king entry decoded from protobuf data and lets shop code treat it as an IShop
 * item. The protobuf-net attributes set the wire tag and encoding of each field. The other members
 * read those fields on demand: prefabPath, iSkill and iUnit build or look up their objects on
 * first use and keep them. The IShop overrides return the id, icon, localized name and reward
 * amount, and colorEnum turns the numeric color into the EnumColor that GetColorCardTF uses to
 * pick a child Transform. Sorting a List<IKing> goes through CompareTo, which orders by viewSort.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using System;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game.model;

namespace obneto.game.model
{
    /// <summary>
    /// Implements IExtensible so protobuf-net can keep fields whose tags this contract does not
    /// declare, and IComparable so king lists sort without a custom comparer.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"IKing")]
    [Serializable]
    public class IKing : IShop, global::ProtoBuf.IExtensible, IComparable<IKing>
    {
        private string _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it holds its default
        /// value. The tag numbers here and below are what identify fields on the wire, so they must
        /// not be renumbered.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _shortId;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire. GetShortId returns this value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get { return _shortId; }
            set { _shortId = value; }
        }
        private string _nickName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickName
        {
            get { return _nickName; }
            set { _nickName = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _smallIcon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"smallIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string smallIcon
        {
            get { return _smallIcon; }
            set { _smallIcon = value; }
        }
        private int _color;
        /// <summary>
        /// Only 0 to 3 map to distinct colors in colorEnum. Any other value is shown as White.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get { return _color; }
            set { _color = value; }
        }
        private int _viewSort;
        /// <summary>
        /// Sort key for CompareTo; lower values sort first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"viewSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viewSort
        {
            get { return _viewSort; }
            set { _viewSort = value; }
        }
        private int _type;
        /// <summary>
        /// GetShopgoodsNumIcon compares this against RewardType values to choose which amount to
        /// report, and GetRewardtype returns it unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _isInitUsing;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"isInitUsing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isInitUsing
        {
            get { return _isInitUsing; }
            set { _isInitUsing = value; }
        }
        private bool _isInit;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"isInit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isInit
        {
            get { return _isInit; }
            set { _isInit = value; }
        }
        private int _coin;
        /// <summary>
        /// Amount GetShopgoodsNumIcon reports when type is RewardGold.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get { return _coin; }
            set { _coin = value; }
        }
        private int _diamond;
        /// <summary>
        /// Amount GetShopgoodsNumIcon reports when type is RewardDiamond.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private int _medal;
        /// <summary>
        /// Amount GetShopgoodsNumIcon reports when type is RewardCup.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int medal
        {
            get { return _medal; }
            set { _medal = value; }
        }
        private string _chipItem;
        /// <summary>
        /// Item key that GetChipid resolves through ProtoItemManager to get a short id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"chipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chipItem
        {
            get { return _chipItem; }
            set { _chipItem = value; }
        }
        private int _chipNum;
        /// <summary>
        /// Amount GetShopgoodsNumIcon reports when type is RewardItem.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"chipNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chipNum
        {
            get { return _chipNum; }
            set { _chipNum = value; }
        }
        /// <summary>
        /// Repeated field with no setter: protobuf-net adds decoded values to this existing list.
        /// When the data has no entries, the list stays empty rather than null.
        /// </summary>
        private readonly List<int> _upgradeChip = new List<int>();
        [global::ProtoBuf.ProtoMember(18, Name = @"upgradeChip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> upgradeChip
        {
            get { return _upgradeChip; }
        }

        private readonly List<int> _upgradeCoin = new List<int>();
        [global::ProtoBuf.ProtoMember(19, Name = @"upgradeCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> upgradeCoin
        {
            get { return _upgradeCoin; }
        }

        private readonly List<int> _upgradeExp = new List<int>();
        /// <summary>
        /// Its tag, 191, sits outside the run of nearby tags. The wire format matches fields by
        /// this number, not by their position in the class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(191, Name = @"upgradeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> upgradeExp
        {
            get { return _upgradeExp; }
        }

        private int _levelMax;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"levelMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int levelMax
        {
            get { return _levelMax; }
            set { _levelMax = value; }
        }
        private string _prefab;
        /// <summary>
        /// Source of prefabPath. An empty or null value leaves prefabPath null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name = @"prefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prefab
        {
            get { return _prefab; }
            set { _prefab = value; }
        }
        private string _unit;
        [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name = @"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        private string _skill;
        /// <summary>
        /// Key that iSkill looks up through ProtoItemManager.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skill
        {
            get { return _skill; }
            set { _skill = value; }
        }
        private int _upType;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"upType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upType
        {
            get { return _upType; }
            set { _upType = value; }
        }
        private long _upValue;
        /// <summary>
        /// Declared as long, so it can hold values beyond int range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name = @"upValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upValue
        {
            get { return _upValue; }
            set { _upValue = value; }
        }
        private string _description;
        [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Holds fields that arrived with undeclared tags. protobuf-net fills it through
        /// GetExtensionObject and writes its contents back when serializing, so unknown data
        /// survives a decode and encode round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Cache for prefabPath. It has no ProtoMember attribute, so it is never serialized.
        /// </summary>
        AssetName _e_prefabPath;
        public AssetName prefabPath
        {
            get
            {
                // The AssetName is built only once prefab is non-empty, and after that the cached
                // value is returned even if prefab changes. While prefab is empty, the getter
                // returns null and tries again on the next access.
                if (this._e_prefabPath == null && !string.IsNullOrEmpty(this.prefab))
                {
                    _e_prefabPath = new AssetName("battle/bing", this.prefab);
                }
                return _e_prefabPath;
            }
        }

        /// <summary>
        /// Returns the short id of the skill resolved by iSkill, or -1 when that lookup gives null.
        /// Callers can therefore test for a missing skill without a null check.
        /// </summary>
        public int iSkillId
        {
            get
            {
                if (this.iSkill != null)
                {
                    return this.iSkill.shortId;
                }
                return -1;
            }
        }
        ISkill _iSkill;
        public ISkill iSkill
        {
            get
            {
                // Only a non-null result is cached, so a lookup that finds nothing is repeated on
                // every access.
                if (this._iSkill == null)
                {
                    this._iSkill = ProtoItemManager.getIItem<ISkill>(this.skill);
                }
                return this._iSkill;
            }
        }

        IUnit _iUnit;
        public IUnit iUnit
        {
            get
            {
                // Same caching rule as iSkill: a null lookup result is not kept and is retried the
                // next time.
                if (this._iUnit == null)
                {
                    this._iUnit = ProtoItemManager.getIItem<IUnit>(this.unit);
                }
                return this._iUnit;
            }
        }

        /// <summary>
        /// Orders kings by ascending viewSort. With this.viewSort 3 and other.viewSort 7 it returns
        /// -4, so this king sorts first. other must not be null.
        /// </summary>
        public int CompareTo(IKing other)
        {
            return this.viewSort - other.viewSort;
        }

        public override int GetShortId()
        {
            return this.shortId;
        }

        public override int GetRewardtype()
        {
            return this.type;
        }

        public override string GetId()
        {
            return id;
        }
        public override string GetIcon()
        {
            return this.icon;
        }
        /// <summary>
        /// Resolves chipItem through ProtoItemManager and returns that item's shortId. chipItem
        /// must name an item the lookup can find, because shortId is read from the result directly.
        /// </summary>
        public override int GetChipid()
        {
            var chipItem = this.chipItem;
            var iitem = ProtoItemManager.getIItem<IItem>(chipItem);
            return iitem.shortId;
        }


        public override string GetName()
        {
            // Passes the stored name through LanguageUtil.GetText instead of returning it as is.
            return LanguageUtil.GetText(this.name);
        }


        /// <summary>
        /// Returns the amount this king gives for its type and sets icon to the matching icon
        /// string. For any type other than the four handled, the result is 0 and icon is null.
        /// Example: type RewardDiamond with diamond 50 returns 50 and the icon from
        /// TopResoures.GetIconStr(RewardDiamond).
        /// </summary>
        public override int GetShopgoodsNumIcon(out string icon)
        {
            int num = 0;
            icon = null;
            if (type == (int)RewardType.RewardGold)
            {
                num = coin;
                icon = TopResoures.GetIconStr(RewardType.RewardGold);
            }
            else if (type == (int)RewardType.RewardDiamond)
            {
                num = diamond;
                icon = TopResoures.GetIconStr(RewardType.RewardDiamond);
            }
            else if (type == (int)RewardType.RewardCup)
            {
                num = medal;
                icon = TopResoures.GetIconStr(RewardType.RewardCup);
            }
            else if (type == (int)RewardType.RewardItem)
            {
                num = chipNum;
                // For item rewards the chip is resolved twice: GetChipid turns chipItem into a
                // short id, and that id is passed to getIItem again to fetch the item whose icon
                // is used.
                var iitem = ProtoItemManager.getIItem<IItem>(this.GetChipid());
                icon = iitem.icon;
            }
            return num;
        }


        /// <summary>
        /// Maps color 0 to White, 1 to Bule, 2 to Purple and 3 to Orange. Every other value,
        /// negatives included, falls back to White.
        /// </summary>
        public EnumColor colorEnum
        {
            get
            {
                if (this.color == 0)
                {
                    return EnumColor.White;
                }
                else if (this.color == 1)
                {
                    return EnumColor.Bule;
                }
                else if (this.color == 2)
                {
                    return EnumColor.Purple;
                }
                else if (this.color == 3)
                {
                    return EnumColor.Orange;
                }
                else
                {
                    return EnumColor.White;
                }
            }
        }

        /// <summary>
        /// Expects tf to have children named bai, lan, zi and cheng. All four are deactivated, and
        /// the one matching colorEnum is returned still inactive, so the caller must activate it.
        /// If any child is missing, Find returns null and the gameObject access throws.
        /// </summary>
        public Transform GetColorCardTF(Transform tf)
        {
            tf.Find("bai").gameObject.SetActive(false);
            tf.Find("lan").gameObject.SetActive(false);
            tf.Find("zi").gameObject.SetActive(false);
            tf.Find("cheng").gameObject.SetActive(false);
            // Starts from bai so the result is defined even if colorEnum yields a value that none
            // of the cases below handle.
            Transform icon_showtf = tf.Find("bai");
            switch (this.colorEnum)
            {
                case EnumColor.White:
                    icon_showtf = tf.Find("bai");
                    break;
                case EnumColor.Bule:
                    icon_showtf = tf.Find("lan");
                    break;
                case EnumColor.Purple:
                    icon_showtf = tf.Find("zi");
                    break;
                case EnumColor.Orange:
                    icon_showtf = tf.Find("cheng");
                    break;
            }
            return icon_showtf;
        }
    }
}

/*
 * Protobuf-net message for one shop emoji entry, plus the IShop overrides that the shop reads. Ten
 * required fields carry identity, display strings, the sale currency type and one price per
 * currency. The overrides return id, short id, type and icon as stored, translate the name through
 * LanguageUtil, resolve the chip item's short id, and pick the price and icon that match the
 * currency type. Unknown fields met while decoding are kept in extensionObject and written back on
 * encode.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    using msgmodel;
    using obneto.game.tcp.pro;
    
    
    /// <summary>表情 (商城出售); type 为 ShoppingType, 价格为 coin/diamond/medal 或 chipNum 个 chipItem</summary>
    [ProtoBuf.ProtoContract(Name="IEmoji")]
    [System.Serializable()]
    public class IEmoji : IShop, IExtensible
    {
        
        /// <summary>
        /// Backing fields for the proto members below; only the properties carry wire attributes.
        /// </summary>
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private int _type;
        private int _coin;
        private int _diamond;
        private int _medal;
        private string _chipItem;
        private int _chipNum;
        /// <summary>
        /// Storage for unrecognized fields, created on demand by GetExtensionObject.
        /// </summary>
        private IExtension extensionObject;
        
        /// <summary>
        /// Field numbers are the wire identity, so renumbering breaks data already encoded.
        /// IsRequired makes protobuf-net write the value even when it is the default.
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
        /// TwosComplement encodes as a plain varint, so a negative value costs ten bytes.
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
        
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="icon", DataFormat=ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }
        
        /// <summary>
        /// Read as ShoppingType by GetShopgoodsNumIcon, where it selects which of the four price
        /// fields applies.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        /// coin, diamond and medal are each one price; only the one matching type is shown.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="coin", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int coin
        {
            get
            {
                return this._coin;
            }
            set
            {
                this._coin = value;
            }
        }
        
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="diamond", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get
            {
                return this._diamond;
            }
            set
            {
                this._diamond = value;
            }
        }
        
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="medal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int medal
        {
            get
            {
                return this._medal;
            }
            set
            {
                this._medal = value;
            }
        }
        
        /// <summary>
        /// Holds an item's string id, which GetChipid looks up.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="chipItem", DataFormat=ProtoBuf.DataFormat.Default)]
        public string chipItem
        {
            get
            {
                return this._chipItem;
            }
            set
            {
                this._chipItem = value;
            }
        }
        
        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="chipNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int chipNum
        {
            get
            {
                return this._chipNum;
            }
            set
            {
                this._chipNum = value;
            }
        }
        
        /// <summary>
        /// Hands protobuf-net the unknown-field store, creating it when asked.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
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
            return this.id;
        }
        
        public override string GetIcon()
        {
            return this.icon;
        }
        
        /// <summary>
        /// name is passed through LanguageUtil as a text key rather than shown directly.
        /// </summary>
        public override string GetName()
        {
            return LanguageUtil.GetText(this.name);
        }
        
        /// <summary>
        /// Resolves chipItem to that item's short id. The item must exist, because its shortId is
        /// read directly.
        /// </summary>
        public override int GetChipid()
        {
            return ProtoItemManager.getIItem<IItem>(this.chipItem).shortId;
        }
        
        /// <summary>
        /// Returns the price in the currency named by type and sets icon to that currency's symbol.
        /// For example, ShoppingDiamond with diamond 50 gives 50 and the diamond icon, and the
        /// other prices are ignored.
        /// </summary>
        public override int GetShopgoodsNumIcon(out string icon)
        {
            int num = 0;
            // A type outside the four cases leaves 0 and a null icon.
            icon = null;
            switch ((ShoppingType)this.type)
            {
                case ShoppingType.ShoppingGold:
                    num = this.coin;
                    icon = TopResoures.GetIconStr(RewardType.RewardGold);
                    break;
                case ShoppingType.ShoppingDiamond:
                    num = this.diamond;
                    icon = TopResoures.GetIconStr(RewardType.RewardDiamond);
                    break;
                case ShoppingType.ShoppingCup:
                    num = this.medal;
                    icon = TopResoures.GetIconStr(RewardType.RewardCup);
                    break;
                case ShoppingType.ShoppingItem:
                    num = this.chipNum;
                    // The chip is resolved to its short id, and that item is looked up again for
                    // its icon.
                    icon = ProtoItemManager.getIItem<IItem>(this.GetChipid()).icon;
                    break;
            }
            return num;
        }
    }
}

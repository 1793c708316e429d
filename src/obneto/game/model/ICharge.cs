/*
 * Holds one charge record as a protobuf-net message, plus a list wrapper for many of them. Each
 * property maps a backing field to a fixed tag. The record carries strings such as
 * productIdentifier, currency and button alongside a float payment and integer diamond and gift
 * counts. Nothing here computes a value: data enters through setters or the serializer and leaves
 * unchanged through getters.
 */
namespace obneto.game.model
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;

    
    [ProtoBuf.ProtoContract(Name="ICharge")]
    [System.Serializable()]
    public class ICharge : IExtensible
    {
        
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private string _productIdentifier;
        private string _currency;
        private int _chargeType;
        private string _button;
        private float _payment;
        private int _diamond;
        private int _gift;
        private string _description;
        private IExtension extensionObject;
        
        /// <summary>
        /// Every scalar member of this record is required, so defaults such as 0 or an empty string
        /// are still written.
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
        
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="productIdentifier", DataFormat=ProtoBuf.DataFormat.Default)]
        public string productIdentifier
        {
            get
            {
                return this._productIdentifier;
            }
            set
            {
                this._productIdentifier = value;
            }
        }
        
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="currency", DataFormat=ProtoBuf.DataFormat.Default)]
        public string currency
        {
            get
            {
                return this._currency;
            }
            set
            {
                this._currency = value;
            }
        }
        
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="chargeType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int chargeType
        {
            get
            {
                return this._chargeType;
            }
            set
            {
                this._chargeType = value;
            }
        }
        
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="button", DataFormat=ProtoBuf.DataFormat.Default)]
        public string button
        {
            get
            {
                return this._button;
            }
            set
            {
                this._button = value;
            }
        }
        
        /// <summary>
        /// A float always occupies exactly four bytes on the wire, whatever its value. Single
        /// precision stores amounts only approximately; for example, 0.1f is about 0.100000001.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="payment", DataFormat=ProtoBuf.DataFormat.FixedSize)]
        public float payment
        {
            get
            {
                return this._payment;
            }
            set
            {
                this._payment = value;
            }
        }
        
        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="diamond", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        
        /// <summary>
        /// gift is a separate varint from diamond. Neither value is derived from the other inside
        /// this class.
        /// </summary>
        [ProtoBuf.ProtoMember(11, IsRequired=true, Name="gift", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int gift
        {
            get
            {
                return this._gift;
            }
            set
            {
                this._gift = value;
            }
        }
        
        /// <summary>
        /// Tag 13 follows 11, and 12 is not used. An incoming field 12 lands in the extension
        /// object rather than in any property.
        /// </summary>
        [ProtoBuf.ProtoMember(13, IsRequired=true, Name="description", DataFormat=ProtoBuf.DataFormat.Default)]
        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        /// <summary>
        /// With createIfMissing false, this only reports extension storage that already exists and
        /// may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries many ICharge messages in repeated tag 1. Decoding appends to the readonly list.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="ICharges")]
    [System.Serializable()]
    public class ICharges : IExtensible
    {
        
        private readonly List<ICharge> _list = new List<ICharge>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<ICharge> list
        {
            get
            {
                return this._list;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

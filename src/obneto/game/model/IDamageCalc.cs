/*
 * Stores one damage table row as a protobuf-net message: an attackType number paired with five
 * long values, one per armor category from noArmor to heroArmor. The class performs no calculation
 * and only carries these values. IDamageCalcs wraps many rows in one repeated field.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="IDamageCalc")]
    [System.Serializable()]
    public class IDamageCalc : IExtensible
    {
        
        private string _id;
        private int _shortId;
        private int _attackType;
        /// <summary>
        /// The five armor values are 64-bit. They can hold figures beyond the int range, such as
        /// 3000000000, which the int attackType could not.
        /// </summary>
        private long _noArmor;
        private long _lightArmor;
        private long _heavyArmor;
        private long _wallArmor;
        private long _heroArmor;
        private string _description;
        private IExtension extensionObject;
        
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
        
        /// <summary>
        /// attackType is a required int varint, so 0 is still written when it is the value.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="attackType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int attackType
        {
            get
            {
                return this._attackType;
            }
            set
            {
                this._attackType = value;
            }
        }
        
        /// <summary>
        /// TwosComplement on a long is a plain varint. Values 0 to 127 take one byte, and any
        /// negative value takes ten.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="noArmor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long noArmor
        {
            get
            {
                return this._noArmor;
            }
            set
            {
                this._noArmor = value;
            }
        }
        
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="lightArmor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long lightArmor
        {
            get
            {
                return this._lightArmor;
            }
            set
            {
                this._lightArmor = value;
            }
        }
        
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="heavyArmor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long heavyArmor
        {
            get
            {
                return this._heavyArmor;
            }
            set
            {
                this._heavyArmor = value;
            }
        }
        
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="wallArmor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long wallArmor
        {
            get
            {
                return this._wallArmor;
            }
            set
            {
                this._wallArmor = value;
            }
        }
        
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="heroArmor", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public long heroArmor
        {
            get
            {
                return this._heroArmor;
            }
            set
            {
                this._heroArmor = value;
            }
        }
        
        /// <summary>
        /// description takes tag 9, right after the armor tags, so this contract uses tags 1
        /// through 9 without gaps.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="description", DataFormat=ProtoBuf.DataFormat.Default)]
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
        /// Returns storage for undeclared tags. It is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries many IDamageCalc rows in repeated tag 1. The readonly list is filled by appending
    /// during deserialization and writes nothing when empty.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IDamageCalcs")]
    [System.Serializable()]
    public class IDamageCalcs : IExtensible
    {
        
        private readonly List<IDamageCalc> _list = new List<IDamageCalc>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IDamageCalc> list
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

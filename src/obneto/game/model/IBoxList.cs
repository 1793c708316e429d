/*
 * Defines one box record as a protobuf-net message, with no logic beyond the properties. The
 * serializer reads and writes each property by the tag number on its ProtoMember attribute. It
 * fills the scalar setters and appends into the two get-only lists. Fields whose tags the contract
 * does not declare are kept in the extension object, so they survive a read followed by a rewrite.
 * IBoxLists carries many of these records in a single message.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// On the wire, fields are identified only by tag numbers, not by names. Renaming the class or
    /// a property therefore leaves the encoded bytes unchanged, but changing a tag number does not.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IBoxList")]
    [System.Serializable()]
    public class IBoxList : IExtensible
    {
        
        /// <summary>
        /// Backing fields start at their defaults: strings are null and numbers are zero. They keep
        /// those values until a setter or the deserializer assigns them.
        /// </summary>
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private int _color;
        private int _type;
        private int _coin;
        private int _diamond;
        private int _medal;
        private int _chipNum;
        private int _blueChipNum;
        private int _purpleChipNum;
        private int _orangeChipNum;
        private int _coinNum;
        /// <summary>
        /// Both lists are created with the object and are readonly, so every read of boxList or
        /// boxRate returns the same instance. Their contents change only through that instance.
        /// </summary>
        private readonly List<string> _boxList = new List<string>();
        private readonly List<int> _boxRate = new List<int>();
        private string _description;
        private IExtension extensionObject;
        
        /// <summary>
        /// IsRequired=true makes the serializer write this field even when it holds its default
        /// value. A zero or empty value still appears on the wire instead of being skipped.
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
        /// TwosComplement writes the int as a plain varint. For example, 1 takes one byte, but -1
        /// or any other negative value takes ten.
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
        
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="color", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int color
        {
            get
            {
                return this._color;
            }
            set
            {
                this._color = value;
            }
        }
        
        /// <summary>
        /// Tag 7 follows tag 5, and number 6 is not used by this contract. An incoming field 6
        /// therefore goes to the extension object rather than to any property.
        /// </summary>
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="type", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="coin", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="diamond", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        
        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="medal", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        /// Tags jump from 10 to 12 here. Only the number on the attribute binds this property to
        /// its wire field, so it must stay 12 for already encoded data to read back into chipNum.
        /// </summary>
        [ProtoBuf.ProtoMember(12, IsRequired=true, Name="chipNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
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
        
        [ProtoBuf.ProtoMember(13, IsRequired=true, Name="blueChipNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int blueChipNum
        {
            get
            {
                return this._blueChipNum;
            }
            set
            {
                this._blueChipNum = value;
            }
        }
        
        [ProtoBuf.ProtoMember(14, IsRequired=true, Name="purpleChipNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int purpleChipNum
        {
            get
            {
                return this._purpleChipNum;
            }
            set
            {
                this._purpleChipNum = value;
            }
        }
        
        [ProtoBuf.ProtoMember(15, IsRequired=true, Name="orangeChipNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int orangeChipNum
        {
            get
            {
                return this._orangeChipNum;
            }
            set
            {
                this._orangeChipNum = value;
            }
        }
        
        [ProtoBuf.ProtoMember(16, IsRequired=true, Name="coinNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int coinNum
        {
            get
            {
                return this._coinNum;
            }
            set
            {
                this._coinNum = value;
            }
        }
        
        /// <summary>
        /// This member is repeated, not required, and has no setter. Deserializing appends each
        /// element to the existing list, so decoding into an object that already holds items adds
        /// to them. An empty list writes nothing.
        /// </summary>
        [ProtoBuf.ProtoMember(17, Name="boxList", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<string> boxList
        {
            get
            {
                return this._boxList;
            }
        }
        
        /// <summary>
        /// IsPacked is not set, so each rate is written as its own tag-18 varint. Nothing in this
        /// class checks this list's length against boxList.
        /// </summary>
        [ProtoBuf.ProtoMember(18, Name="boxRate", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<int> boxRate
        {
            get
            {
                return this._boxRate;
            }
        }
        
        [ProtoBuf.ProtoMember(20, IsRequired=true, Name="description", DataFormat=ProtoBuf.DataFormat.Default)]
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
        /// protobuf-net calls this to get storage for undeclared tags.
        /// Extensible.GetExtensionObject creates that storage in extensionObject only when
        /// createIfMissing is true; otherwise it returns the current value, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

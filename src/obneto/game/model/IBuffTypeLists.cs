/*
 * Defines a minimal record of id, short id and name as a protobuf-net message, plus a wrapper that
 * carries many of them as one repeated field. Both types only hold data. Encoding and decoding run
 * through the serializer, which matches fields by tag number and keeps unknown tags in each
 * object's extension storage.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// All three fields are required, so each is written even when empty or zero. shortId is a
    /// plain varint, so a negative value costs ten bytes.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IBuffTypeList")]
    [System.Serializable()]
    public class IBuffTypeList : IExtensible
    {
        
        private string _id;
        private int _shortId;
        private string _name;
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
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// The list is created once and has no setter, and deserializing appends entries. If the result
    /// must hold exactly the decoded records, decode into a fresh wrapper.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IBuffTypeLists")]
    [System.Serializable()]
    public class IBuffTypeLists : IExtensible
    {
        
        private readonly List<IBuffTypeList> _list = new List<IBuffTypeList>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IBuffTypeList> list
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

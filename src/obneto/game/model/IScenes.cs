/*
 * Deserializable protobuf container whose field 1 is a repeated list of IScene rows. The list is
 * created once, is read-only and has no setter, so the serializer fills the existing instance.
 * Unknown fields are kept in a lazily created extension object.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="IScenes")]
    [System.Serializable()]
    public class IScenes : IExtensible
    {
        
        private readonly List<IScene> _list = new List<IScene>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IScene> list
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

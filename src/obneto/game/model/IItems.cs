/*
 * Protobuf-net wrapper carrying a repeated list of IItem records.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="IItems")]
    [System.Serializable()]
    public class IItems : IExtensible
    {
        
        /// <summary>
        /// Getter-only and readonly, so decoding appends into this existing list. An empty list
        /// encodes as nothing and decodes as empty, never null.
        /// </summary>
        private readonly List<IItem> _list = new List<IItem>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IItem> list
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

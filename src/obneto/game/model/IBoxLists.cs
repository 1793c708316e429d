/*
 * Wraps a repeated tag-1 field of IBoxList records so a whole set of boxes encodes as one message;
 * the get-only list is filled by appending during deserialization and writes nothing when empty.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="IBoxLists")]
    [System.Serializable()]
    public class IBoxLists : IExtensible
    {
        
        private readonly List<IBoxList> _list = new List<IBoxList>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IBoxList> list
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

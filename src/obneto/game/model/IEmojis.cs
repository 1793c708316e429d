/*
 * Protobuf-net wrapper carrying a repeated list of IEmoji records.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="IEmojis")]
    [System.Serializable()]
    public class IEmojis : IExtensible
    {
        
        /// <summary>
        /// Readonly with a getter-only property, so decoding fills this same list. It starts empty,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<IEmoji> _list = new List<IEmoji>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IEmoji> list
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

/*
 * Protobuf table container: field 1 is a repeated list of ISeasonReward rows. The table loader
 * finds it from a file named ISeasonRewards.bytes and reads its "list" property by reflection.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    [ProtoBuf.ProtoContract(Name="ISeasonRewards")]
    [System.Serializable()]
    public class ISeasonRewards : IExtensible
    {
        
        /// <summary>
        /// Read-only and created up front, so deserialization appends into this instance. A table
        /// with no rows leaves it empty, not null.
        /// </summary>
        private readonly List<ISeasonReward> _list = new List<ISeasonReward>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<ISeasonReward> list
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

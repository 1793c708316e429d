/*
 * Wraps a list of IReward as one protobuf message whose repeated field 1 holds the entries, so all
 * rewards decode in one call. The list starts empty and has no setter, and unknown fields go to
 * extensionObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"IRewards")]
    [System.Serializable]
    public class IRewards : global::ProtoBuf.IExtensible
    {
        private readonly List<IReward> _list = new List<IReward>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IReward> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

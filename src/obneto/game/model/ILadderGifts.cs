/*
 * Wraps a list of ILadderGift as one protobuf message whose repeated field 1 holds the entries, so
 * all gifts decode in one call. The list starts empty and has no setter, and unknown fields go to
 * extensionObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"ILadderGifts")]
    [System.Serializable]
    public class ILadderGifts : global::ProtoBuf.IExtensible
    {
        private readonly List<ILadderGift> _list = new List<ILadderGift>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ILadderGift> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

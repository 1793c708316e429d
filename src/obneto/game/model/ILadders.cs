/*
 * Wraps a list of ILadder as one protobuf message whose repeated field 1 holds the entries, so all
 * ladders decode in one call. The list starts empty and has no setter, and unknown fields go to
 * extensionObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"ILadders")]
    [System.Serializable]
    public class ILadders : global::ProtoBuf.IExtensible
    {
        private readonly List<ILadder> _list = new List<ILadder>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ILadder> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

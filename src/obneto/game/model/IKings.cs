/*
 * Wraps a list of IKing as one protobuf message whose repeated field 1 holds the entries, so a
 * whole set of kings decodes in one call. Fields with undeclared tags are kept in extensionObject.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"IKings")]
    [System.Serializable]
    public class IKings : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created empty and has no setter; decoded entries are added to this instance.
        /// </summary>
        private readonly List<IKing> _list = new List<IKing>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IKing> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

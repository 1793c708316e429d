/*
 * Wraps a repeated list of IAi records under tag 1, so a full set of AI configurations decodes as
 * one protobuf message into a read-only list that the decoder fills in place.
 */
using ProtoBuf;
using System.Collections.Generic;
using System;
using obneto.game.tcp.pro;
namespace obneto.game.model
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IAis")]
    public class IAis : global::ProtoBuf.IExtensible
    {
        private readonly List<IAi> _list = new List<IAi>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<IAi> list
        {
            get { return _list; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

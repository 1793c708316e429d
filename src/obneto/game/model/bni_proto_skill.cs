/*
 * Protobuf-net message holding a repeated field 1 of ISkill entries. The list is created with the
 * object and has no setter, so deserialization adds entries into that same list.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace obneto.game.model {
    [Serializable, ProtoContract(Name = "ISkills")]
    public class ISkills : IExtensible {
        private readonly List<ISkill> _list = new List<ISkill>();

        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<ISkill> list {
            get { return this._list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

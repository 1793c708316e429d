/*
 * Describes one attribute change entry as a protobuf-net message: id and shortId, the attribute it
 * affects, a chinese text, an int change type and an int joinBattleScore. Every member is
 * required, so each is written even at its default, and unknown wire fields are kept in the
 * extension object.
 */
using ProtoBuf;
using System;
using obneto.game.tcp.pro;
namespace obneto.game.model
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IAttributeChange")]
    public class IAttributeChange : global::ProtoBuf.IExtensible
    {
        private string _id;
        private int _shortId;
        private string _attribute;
        private string _chinese;
        private int _attributeChangeType;
        private int _joinBattleScore;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attribute", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"chinese", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chinese
        {
            get { return _chinese; }
            set { _chinese = value; }
        }

        /// <summary>
        /// Kept as a raw int; nothing here maps it to an enum or checks its range, so any number
        /// decoded is accepted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"attributeChangeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attributeChangeType
        {
            get { return _attributeChangeType; }
            set { _attributeChangeType = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"joinBattleScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int joinBattleScore
        {
            get { return _joinBattleScore; }
            set { _joinBattleScore = value; }
        }

        /// <summary>
        /// Explicit IExtensible member; the extension holder is created only when createIfMissing
        /// is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

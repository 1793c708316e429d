/*
 * Stores one ladder gift entry decoded from protobuf. It holds an id, short id, name, icon, charge
 * string, valueRate, limitTime and three reward strings, each marked as a required field. Nothing
 * here interprets the values. The three rewards are separate tagged fields rather than one
 * repeated field, so each has its own fixed tag. Fields with undeclared tags are kept in
 * extensionObject.
 */
using UnityEngine;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"ILadderGift")]
    [System.Serializable]
    public class ILadderGift : global::ProtoBuf.IExtensible
    {
        private string _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even at its default value. The tag
        /// numbers throughout this class identify fields on the wire and must not be renumbered.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _shortId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get { return _shortId; }
            set { _shortId = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _charge;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"charge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string charge
        {
            get { return _charge; }
            set { _charge = value; }
        }
        private int _valueRate;
        /// <summary>
        /// Int fields here use TwosComplement, a plain varint, so a negative value takes ten bytes
        /// on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"valueRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int valueRate
        {
            get { return _valueRate; }
            set { _valueRate = value; }
        }
        private int _limitTime;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"limitTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int limitTime
        {
            get { return _limitTime; }
            set { _limitTime = value; }
        }
        private string _reward1;
        /// <summary>
        /// reward1 to reward3 are kept as plain strings; this class does not resolve them into
        /// reward objects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"reward1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reward1
        {
            get { return _reward1; }
            set { _reward1 = value; }
        }
        private string _reward2;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"reward2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reward2
        {
            get { return _reward2; }
            set { _reward2 = value; }
        }
        private string _reward3;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"reward3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reward3
        {
            get { return _reward3; }
            set { _reward3 = value; }
        }
        /// <summary>
        /// Holds fields that arrived with undeclared tags so they are written back when
        /// serializing.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

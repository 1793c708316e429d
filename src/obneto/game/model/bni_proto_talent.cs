/*
 * Protobuf-net contracts for talent records and a container message that carries a list of them.
 * ITalent maps each property to a fixed field number and marks every scalar and string as
 * required. ITalents wraps many ITalent entries under field 1. Both classes keep unknown fields
 * through an extension object, so those fields survive a read-and-write round trip.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace obneto.game.model {
    [Serializable, ProtoContract(Name = "ITalent")]
    public class ITalent : IExtensible {
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private int _type;
        private int _triggerEvent;
        private long _triggerCd;
        private int _triggerCond;
        private long _triggerCondValue;
        private string _triggerSkill;
        private string _description;
        private string _info;

        /// <summary>
        /// Field numbers, not property names, identify values on the wire. Numbers 5, 7 and 13 are
        /// unused here, so changing or reusing a number breaks compatibility with existing data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so small non-negative values take one or two bytes
        /// while any negative value takes ten. IsRequired makes the field be written even when it
        /// is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon {
            get { return _icon; }
            set { _icon = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "triggerEvent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int triggerEvent {
            get { return _triggerEvent; }
            set { _triggerEvent = value; }
        }

        /// <summary>
        /// Stored as a 64-bit varint, unlike the int fields around it, so values beyond the int
        /// range fit.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "triggerCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long triggerCd {
            get { return _triggerCd; }
            set { _triggerCd = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = "triggerCond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int triggerCond {
            get { return _triggerCond; }
            set { _triggerCond = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "triggerCondValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long triggerCondValue {
            get { return _triggerCondValue; }
            set { _triggerCondValue = value; }
        }

        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "triggerSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string triggerSkill {
            get { return _triggerSkill; }
            set { _triggerSkill = value; }
        }

        [ProtoMember(14, IsRequired = true, Name = "description", DataFormat = DataFormat.Default)]
        public string description {
            get { return _description; }
            set { _description = value; }
        }

        [ProtoMember(15, IsRequired = true, Name = "info", DataFormat = DataFormat.Default)]
        public string info {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// Holds fields read from the wire that this class has no member for, so they are not lost
        /// when the object is written back.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Delegates to Extensible, which creates the backing extension only when createIfMissing
        /// is true and reuses it after that.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = "ITalents")]
    public class ITalents : IExtensible {
        /// <summary>
        /// The list is readonly with a getter only, so deserializing into an existing ITalents
        /// appends to this list instead of replacing it.
        /// </summary>
        private readonly List<ITalent> _list = new List<ITalent>();

        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<ITalent> list {
            get { return this._list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Protobuf-net contracts for localized text entries and their list container. Each IText holds an
 * id, a short id, a name, an icon, one string per language, two size ints and a description, all
 * marked required. ITexts carries many of them under field 1. Callers choose which language field
 * to read, since no lookup is done here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model {
    [Serializable, ProtoContract(Name = "IText")]
    public class IText : IExtensible {
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private string _text_cn;
        private string _text_en;
        private string _text_tw;
        private string _text_ru;
        private int _size_cn;
        private int _size_en;
        private string _description;

        /// <summary>
        /// Field 5 is unused and field 9 is skipped between text_tw and size_cn. Keep the numbers
        /// unchanged so existing data still decodes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = "shortId", DataFormat = DataFormat.TwosComplement)]
        public int shortId {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = "name", DataFormat = DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = "icon", DataFormat = DataFormat.Default)]
        public string icon {
            get { return _icon; }
            set { _icon = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = "text_cn", DataFormat = DataFormat.Default)]
        public string text_cn {
            get { return _text_cn; }
            set { _text_cn = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = "text_en", DataFormat = DataFormat.Default)]
        public string text_en {
            get { return _text_en; }
            set { _text_en = value; }
        }

        [ProtoMember(8, IsRequired = true, Name = "text_tw", DataFormat = DataFormat.Default)]
        public string text_tw {
            get { return _text_tw; }
            set { _text_tw = value; }
        }

        /// <summary>
        /// Field number 81 breaks the 6, 7, 8 run. Its tag is (81 &lt;&lt; 3) | 2 = 650, which
        /// needs a two-byte varint, while field 8 gives 66 and fits in one byte.
        /// </summary>
        [ProtoMember(81, IsRequired = true, Name = "text_ru", DataFormat = DataFormat.Default)]
        public string text_ru {
            get { return _text_ru; }
            set { _text_ru = value; }
        }

        /// <summary>
        /// Sizes exist only for cn and en. The tw and ru texts have no matching size field, so no
        /// size for them is stored in this record.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = "size_cn", DataFormat = DataFormat.TwosComplement)]
        public int size_cn {
            get { return _size_cn; }
            set { _size_cn = value; }
        }

        [ProtoMember(11, IsRequired = true, Name = "size_en", DataFormat = DataFormat.TwosComplement)]
        public int size_en {
            get { return _size_en; }
            set { _size_en = value; }
        }

        [ProtoMember(12, IsRequired = true, Name = "description", DataFormat = DataFormat.Default)]
        public string description {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Keeps unrecognized fields so that a read-then-write round trip does not drop them.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = "ITexts")]
    public class ITexts : IExtensible {
        /// <summary>
        /// The list is readonly with a getter only, so deserializing into an existing ITexts
        /// appends entries rather than replacing them.
        /// </summary>
        private readonly List<IText> _list = new List<IText>();

        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<IText> list {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

/*
 * Stores one reward entry decoded from protobuf: id, short id, name, icon, a numeric rewardType,
 * an item key and a count. Every field is required, so it is written even at its default value.
 * The class only stores data, and fields with undeclared tags are kept in extensionObject.
 */
using UnityEngine;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"IReward")]
    [System.Serializable]
    public class IReward : global::ProtoBuf.IExtensible
    {
        private string _id;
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
        private int _rewardType;
        /// <summary>
        /// A numeric reward kind stored as an int with a plain varint encoding. Nothing in this
        /// class checks its range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        private string _rewardItem;
        /// <summary>
        /// Item key kept as a plain string; this class does no lookup of the item it names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"rewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string rewardItem
        {
            get { return _rewardItem; }
            set { _rewardItem = value; }
        }
        private int _rewardNum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"rewardNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardNum
        {
            get { return _rewardNum; }
            set { _rewardNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

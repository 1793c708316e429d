/*
 * Holds one ladder entry decoded by protobuf-net: required scalar settings plus several repeated
 * string and int lists. The class only stores data. Links to other entries, such as nextLadder,
 * inheritLadder, chargeGift and the box lists, are plain strings that nothing here resolves.
 * Fields with undeclared tags are kept in extensionObject and written back out when the object is
 * serialized again.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace obneto.game.model
{
    [global::ProtoBuf.ProtoContract(Name = @"ILadder")]
    [System.Serializable]
    public class ILadder : global::ProtoBuf.IExtensible
    {
        private string _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write the field even at its default value. The tag
        /// numbers on this and the following members are the wire contract, so they must stay as
        /// they are.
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
        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private string _icon;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private string _bigIcon;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"bigIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string bigIcon
        {
            get { return _bigIcon; }
            set { _bigIcon = value; }
        }
        private string _nextLadder;
        /// <summary>
        /// Stored as a plain string; this class does no lookup of the entry it names.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"nextLadder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nextLadder
        {
            get { return _nextLadder; }
            set { _nextLadder = value; }
        }
        private string _inheritLadder;
        /// <summary>
        /// Tag 108 is out of sequence with its neighbours. protobuf matches fields by number, so
        /// the place of this member in the class does not matter, but the number must stay the
        /// same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(108, IsRequired = true, Name = @"inheritLadder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string inheritLadder
        {
            get { return _inheritLadder; }
            set { _inheritLadder = value; }
        }
        private int _needStar;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire; the same holds for the other int fields here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"needStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int needStar
        {
            get { return _needStar; }
            set { _needStar = value; }
        }
        private int _smallLevel;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"smallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int smallLevel
        {
            get { return _smallLevel; }
            set { _smallLevel = value; }
        }
        private int _rankCond;
        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"rankCond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rankCond
        {
            get { return _rankCond; }
            set { _rankCond = value; }
        }
        private readonly List<string> _soloScenes = new List<string>();
        /// <summary>
        /// Repeated fields like this one have no setter and start empty, so a message with no
        /// entries yields an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, Name = @"soloScenes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> soloScenes
        {
            get { return _soloScenes; }
        }

        private readonly List<string> _teamScenes = new List<string>();
        [global::ProtoBuf.ProtoMember(12, Name = @"teamScenes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> teamScenes
        {
            get { return _teamScenes; }
        }

        private int _needPlayer;
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"needPlayer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int needPlayer
        {
            get { return _needPlayer; }
            set { _needPlayer = value; }
        }
        private int _addFree;
        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"addFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addFree
        {
            get { return _addFree; }
            set { _addFree = value; }
        }
        private int _reduceFree;
        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"reduceFree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reduceFree
        {
            get { return _reduceFree; }
            set { _reduceFree = value; }
        }
        private int _addTeam;
        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"addTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addTeam
        {
            get { return _addTeam; }
            set { _addTeam = value; }
        }
        private int _reduceTeam;
        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"reduceTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reduceTeam
        {
            get { return _reduceTeam; }
            set { _reduceTeam = value; }
        }
        private readonly List<string> _shopBox = new List<string>();
        [global::ProtoBuf.ProtoMember(18, Name = @"shopBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> shopBox
        {
            get { return _shopBox; }
        }

        private string _chargeGift;
        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = @"chargeGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string chargeGift
        {
            get { return _chargeGift; }
            set { _chargeGift = value; }
        }
        private string _description;
        [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        private readonly List<int> _requestCardOnce = new List<int>();
        /// <summary>
        /// Repeated int field that is not marked packed, so protobuf-net writes each entry with its
        /// own tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(21, Name = @"requestCardOnce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> requestCardOnce
        {
            get { return _requestCardOnce; }
        }

        private readonly List<int> _donateCardOnce = new List<int>();
        [global::ProtoBuf.ProtoMember(22, Name = @"donateCardOnce", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> donateCardOnce
        {
            get { return _donateCardOnce; }
        }

        private int _donateCardTotal;
        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = @"donateCardTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int donateCardTotal
        {
            get { return _donateCardTotal; }
            set { _donateCardTotal = value; }
        }
        private readonly List<string> _clanBox = new List<string>();
        [global::ProtoBuf.ProtoMember(24, Name = @"clanBox", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> clanBox
        {
            get { return _clanBox; }
        }

        private int _ladderScore;
        [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name = @"ladderScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderScore
        {
            get { return _ladderScore; }
            set { _ladderScore = value; }
        }
        private int _ladderStarScore;
        [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name = @"ladderStarScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderStarScore
        {
            get { return _ladderStarScore; }
            set { _ladderStarScore = value; }
        }
        /// <summary>
        /// Receives fields whose tags this class does not declare, so they survive a decode and
        /// encode round trip.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

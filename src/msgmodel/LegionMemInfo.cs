/*
 * Describes one legion member as an eleven-field protobuf-net contract with tags 1 to 11. It
 * implements only IExtensible, so unlike the other classes here it carries no message id or
 * ProtoType. Every field follows the same presence pattern: a backing field that is null until
 * assigned, a getter with a fallback value, a Specified flag, and a ShouldSerialize hook. A member
 * record can therefore be sent with just the fields that were set.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LegionMemInfo")]
    public class LegionMemInfo : global::ProtoBuf.IExtensible
    {
        public LegionMemInfo() {}
        
        /// <summary>
        /// Null until assigned; while absent, the getter reports 0.
        /// </summary>
        private ulong? _playerGuid = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong playerGuid
        {
            get { return _playerGuid ?? default(ulong); }
            set { _playerGuid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool playerGuidSpecified
        {
            get { return _playerGuid != null; }
            // Does nothing when the requested presence already holds. Otherwise true stores 0 and
            // false clears the field to null.
            set { if (value == (_playerGuid == null)) _playerGuid = value ? this.playerGuid : (ulong?)null; }
        }
        private bool ShouldSerializeplayerGuid() { return playerGuidSpecified; }
        public void ResetplayerGuid() { playerGuidSpecified = false; }
        
        private string _playerName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerName
        {
            // Returns "" for an absent name; playerNameSpecified separates a missing name from an
            // empty one.
            get { return _playerName ?? ""; }
            set { _playerName = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool playerNameSpecified
        {
            get { return _playerName != null; }
            set { if (value == (_playerName == null)) _playerName = value ? this.playerName : (string)null; }
        }
        /// <summary>
        /// Returns true for an explicitly assigned "", so an empty name is still written as tag 2.
        /// </summary>
        private bool ShouldSerializeplayerName() { return playerNameSpecified; }
        public void ResetplayerName() { playerNameSpecified = false; }
        
        private int? _ladderId = null;
        /// <summary>
        /// ladderId and ladderStar are tracked separately, so setting one does not mark the other
        /// present and a record can carry ladderId without ladderStar.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ladderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderId
        {
            get { return _ladderId ?? default(int); }
            set { _ladderId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderIdSpecified
        {
            get { return _ladderId != null; }
            set { if (value == (_ladderId == null)) _ladderId = value ? this.ladderId : (int?)null; }
        }
        private bool ShouldSerializeladderId() { return ladderIdSpecified; }
        public void ResetladderId() { ladderIdSpecified = false; }
        
        private int? _ladderStar = null;
        /// <summary>
        /// An unset value and an explicit 0 both read as 0; only ladderStarSpecified shows which
        /// case holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ladderStar", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladderStar
        {
            get { return _ladderStar ?? default(int); }
            set { _ladderStar = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladderStarSpecified
        {
            get { return _ladderStar != null; }
            set { if (value == (_ladderStar == null)) _ladderStar = value ? this.ladderStar : (int?)null; }
        }
        private bool ShouldSerializeladderStar() { return ladderStarSpecified; }
        public void ResetladderStar() { ladderStarSpecified = false; }
        
        private string _headId;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"headId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string headId
        {
            // An absent headId reads as "", in the same way as playerName.
            get { return _headId ?? ""; }
            set { _headId = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool headIdSpecified
        {
            get { return _headId != null; }
            set { if (value == (_headId == null)) _headId = value ? this.headId : (string)null; }
        }
        private bool ShouldSerializeheadId() { return headIdSpecified; }
        public void ResetheadId() { headIdSpecified = false; }
        
        private int? _weekDonation = null;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative weekDonation costs ten bytes, while
        /// a value such as 150 fits in two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"weekDonation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int weekDonation
        {
            get { return _weekDonation ?? default(int); }
            set { _weekDonation = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool weekDonationSpecified
        {
            get { return _weekDonation != null; }
            set { if (value == (_weekDonation == null)) _weekDonation = value ? this.weekDonation : (int?)null; }
        }
        private bool ShouldSerializeweekDonation() { return weekDonationSpecified; }
        public void ResetweekDonation() { weekDonationSpecified = false; }
        
        private bool? _joinAct = null;
        /// <summary>
        /// A bool uses DataFormat.Default and is written as a varint 0 or 1. An unset flag reads
        /// false and is omitted, while an explicit false is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"joinAct", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool joinAct
        {
            get { return _joinAct ?? default(bool); }
            set { _joinAct = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool joinActSpecified
        {
            get { return _joinAct != null; }
            set { if (value == (_joinAct == null)) _joinAct = value ? this.joinAct : (bool?)null; }
        }
        private bool ShouldSerializejoinAct() { return joinActSpecified; }
        public void ResetjoinAct() { joinActSpecified = false; }
        
        private int? _ActContribution = null;
        /// <summary>
        /// The member name starts with a capital, unlike its neighbours. On the wire only tag 8
        /// identifies it, and the Name attribute fixes its contract name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ActContribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ActContribution
        {
            get { return _ActContribution ?? default(int); }
            set { _ActContribution = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ActContributionSpecified
        {
            get { return _ActContribution != null; }
            set { if (value == (_ActContribution == null)) _ActContribution = value ? this.ActContribution : (int?)null; }
        }
        private bool ShouldSerializeActContribution() { return ActContributionSpecified; }
        public void ResetActContribution() { ActContributionSpecified = false; }
        
        private LegionPosition? _pos = null;
        /// <summary>
        /// TwosComplement on an enum writes its underlying integer as a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LegionPosition pos
        {
            // An unset position reads as LegionPosition.LegionPos_Chief. Code that reads pos
            // without checking posSpecified therefore treats every record lacking tag 9 as that
            // position.
            get { return _pos ?? LegionPosition.LegionPos_Chief; }
            set { _pos = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool posSpecified
        {
            get { return _pos != null; }
            set { if (value == (_pos == null)) _pos = value ? this.pos : (LegionPosition?)null; }
        }
        private bool ShouldSerializepos() { return posSpecified; }
        public void Resetpos() { posSpecified = false; }
        
        private int? _country = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"country", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int country
        {
            // An absent country reads as 0, so check countrySpecified before relying on a 0 value.
            get { return _country ?? default(int); }
            set { _country = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool countrySpecified
        {
            get { return _country != null; }
            set { if (value == (_country == null)) _country = value ? this.country : (int?)null; }
        }
        private bool ShouldSerializecountry() { return countrySpecified; }
        public void Resetcountry() { countrySpecified = false; }
        
        private int? _player_lv = null;
        /// <summary>
        /// Tag 11 is the highest declared here; any other tag that arrives is kept in
        /// extensionObject.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"player_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_lv
        {
            get { return _player_lv ?? default(int); }
            set { _player_lv = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool player_lvSpecified
        {
            get { return _player_lv != null; }
            set { if (value == (_player_lv == null)) _player_lv = value ? this.player_lv : (int?)null; }
        }
        private bool ShouldSerializeplayer_lv() { return player_lvSpecified; }
        public void Resetplayer_lv() { player_lvSpecified = false; }
        
        /// <summary>
        /// Stays null until protobuf-net meets an undeclared tag or the interface method is asked
        /// to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

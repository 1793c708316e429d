/*
 * Carries the six optional fields of a legion-creation request as a protobuf-net contract with
 * tags 1 to 6, a fixed message id and ProtoType.CS. Each field sits in a nullable or string
 * backing field that stays null until assigned. The getter substitutes a fallback value, the
 * Specified property reports and toggles presence, and the private ShouldSerialize method lets
 * protobuf-net leave unset fields off the wire. Tags that arrive but are not declared here are
 * kept in extensionObject.
 */
using System;
using ProtoBuf;
using msgdefine;
using msgstruct;

namespace msgmodel
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSCreateLegion")]
    public class CSCreateLegion : global::ProtoBuf.IExtensible , ProtoBuf.IProtoObject
    {
        /// <summary>
        /// Returns the same constant for every instance; it is fixed for the type and does not
        /// depend on any field.
        /// </summary>
        public uint p_msgId => 1625254506;
        public ProtoBuf.ProtoType p_protoType => ProtoBuf.ProtoType.CS;
        public string p_typeName => "CSCreateLegion";
        /// <summary>
        /// The static initializer computes p_cacheType once for the type, so p_type returns that
        /// same Type object on every call.
        /// </summary>
        public System.Type p_type => p_cacheType; public static System.Type p_cacheType = typeof(CSCreateLegion);
        public CSCreateLegion() {}
        
        /// <summary>
        /// Null means the field was never set or was reset. Assigning any value, even 0, marks it
        /// present, and it is then written.
        /// </summary>
        private ulong? _player_guid = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong player_guid
        {
            get { return _player_guid ?? default(ulong); }
            set { _player_guid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool player_guidSpecified
        {
            get { return _player_guid != null; }
            // Acts only when the requested state differs from the current one. If the field is
            // null, setting true stores the getter's fallback, so the field becomes present with
            // value 0. If the field holds 42, setting false clears it to null. Setting true on a
            // present field, or false on an absent one, changes nothing.
            set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
        }
        /// <summary>
        /// protobuf-net finds this method by its ShouldSerialize prefix plus the member name, even
        /// though it is private. When it returns false, tag 1 is omitted.
        /// </summary>
        private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
        public void Resetplayer_guid() { player_guidSpecified = false; }
        
        private string _legion_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"legion_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string legion_name
        {
            // An absent name reads as "", so the value alone cannot tell absent from empty; use
            // legion_nameSpecified for that. Assigning "" marks the field present, and an empty
            // string is then written.
            get { return _legion_name ?? ""; }
            set { _legion_name = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool legion_nameSpecified
        {
            get { return _legion_name != null; }
            set { if (value == (_legion_name == null)) _legion_name = value ? this.legion_name : (string)null; }
        }
        private bool ShouldSerializelegion_name() { return legion_nameSpecified; }
        public void Resetlegion_name() { legion_nameSpecified = false; }
        
        private string _legion_badge;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legion_badge", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string legion_badge
        {
            get { return _legion_badge ?? ""; }
            set { _legion_badge = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool legion_badgeSpecified
        {
            get { return _legion_badge != null; }
            set { if (value == (_legion_badge == null)) _legion_badge = value ? this.legion_badge : (string)null; }
        }
        private bool ShouldSerializelegion_badge() { return legion_badgeSpecified; }
        public void Resetlegion_badge() { legion_badgeSpecified = false; }
        
        private string _legion_notice;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"legion_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string legion_notice
        {
            get { return _legion_notice ?? ""; }
            set { _legion_notice = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool legion_noticeSpecified
        {
            get { return _legion_notice != null; }
            set { if (value == (_legion_notice == null)) _legion_notice = value ? this.legion_notice : (string)null; }
        }
        private bool ShouldSerializelegion_notice() { return legion_noticeSpecified; }
        public void Resetlegion_notice() { legion_noticeSpecified = false; }
        
        private LegionJoinType? _join_type = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"join_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public LegionJoinType join_type
        {
            // An unset join type reads as LegionJoinType.LJT_Anyone, but tag 5 is written only
            // once join_typeSpecified is true.
            get { return _join_type ?? LegionJoinType.LJT_Anyone; }
            set { _join_type = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool join_typeSpecified
        {
            get { return _join_type != null; }
            set { if (value == (_join_type == null)) _join_type = value ? this.join_type : (LegionJoinType?)null; }
        }
        private bool ShouldSerializejoin_type() { return join_typeSpecified; }
        public void Resetjoin_type() { join_typeSpecified = false; }
        
        private int? _ladder_condition = null;
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative condition takes ten bytes on the
        /// wire while small positive values take one or two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ladder_condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ladder_condition
        {
            get { return _ladder_condition ?? default(int); }
            set { _ladder_condition = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool ladder_conditionSpecified
        {
            get { return _ladder_condition != null; }
            set { if (value == (_ladder_condition == null)) _ladder_condition = value ? this.ladder_condition : (int?)null; }
        }
        private bool ShouldSerializeladder_condition() { return ladder_conditionSpecified; }
        public void Resetladder_condition() { ladder_conditionSpecified = false; }
        
        /// <summary>
        /// Stays null until protobuf-net needs it. It then holds fields from the wire whose tags
        /// this class does not declare, so they survive a read followed by a rewrite.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject and passes the field by ref, so the helper
        /// can create and store the extension object lazily when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
    }
    
}

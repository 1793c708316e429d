/*
 * Defines protobuf-net wire contracts for battle configurations: two plain records, BatConfig and
 * SurvivalBatConfig, plus six messages that implement IProtoObject. Three of those messages report
 * ProtoType.CS and three report ProtoType.SC, and each returns a fixed id, kind and type name.
 * Every optional scalar uses the same scheme. A nullable backing field records whether a value was
 * ever set, the public property reads it with a fallback to zero, and the Specified,
 * ShouldSerialize and Reset members expose that presence to callers and to the serializer. Each
 * class also keeps a lazily created extension object for fields it has no member for.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace msgmodel
{
    /// <summary>
    /// Plain record with no message id; it does not implement IProtoObject. It carries five
    /// optional numbers under tags 1 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BatConfig")]
    public class BatConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means "not present on the wire", which a plain ulong could not tell apart from an
        /// explicit 0.
        /// </summary>
        private ulong? _uid;
        private int? _kingid;

        /// <summary>
        /// Tag 1 is the wire identity of this member, so renumbering breaks compatibility with
        /// peers. TwosComplement means a plain varint of the raw value, not zigzag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong uid
        {
            // Reads 0 when absent. Use uidSpecified to tell an unset field from one set to 0.
            get { return _uid ?? default(ulong); }
            // Any assignment marks the field present, including 0. For example, uid = 0 makes
            // uidSpecified true and 0 is then written.
            set { _uid = value; }
        }
        /// <summary>
        /// Hidden from designer property grids only. Serialization and code access are unaffected.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public bool uidSpecified
        {
            get { return _uid != null; }
            // Acts only when the requested state differs from the current one. True on an unset
            // field stores this.uid, which is 0 at that point. False on a set field nulls it. Any
            // other call changes nothing, so setting true never overwrites an existing value.
            set { if (value == (_uid == null)) _uid = value ? this.uid : (ulong?)null; }
        }
        /// <summary>
        /// protobuf-net looks up a private ShouldSerializeX method by name and skips the member
        /// when it returns false. That is why unset fields are left off the wire instead of being
        /// written as 0.
        /// </summary>
        private bool ShouldSerializeuid() { return uidSpecified; }
        /// <summary>
        /// Clears the value back to null, so the getter returns 0 again and the field is omitted
        /// when serializing.
        /// </summary>
        public void Resetuid() { uidSpecified = false; }

        /// <summary>
        /// Signed int with TwosComplement: a negative kingid is sign-extended and takes ten bytes
        /// as a varint, while small positive values take one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"kingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingid
        {
            get { return _kingid ?? default(int); }
            set { _kingid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool kingidSpecified
        {
            get { return _kingid != null; }
            set { if (value == (_kingid == null)) _kingid = value ? this.kingid : (int?)null; }
        }
        private bool ShouldSerializekingid() { return kingidSpecified; }
        public void Resetkingid() { kingidSpecified = false; }
        /// <summary>
        /// The backing fields for tags 3 to 5 follow the same nullable-presence pattern as uid and
        /// kingid.
        /// </summary>
        private int? _soldier_1_id;

        /// <summary>
        /// Tags 3, 4 and 5 hold the three soldier slots as int values. This differs from the ulong
        /// slots in CSChangeBatConfig.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldier_1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soldier_1_id
        {
            get { return _soldier_1_id ?? default(int); }
            set { _soldier_1_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_1_idSpecified
        {
            get { return _soldier_1_id != null; }
            // Same rule as uidSpecified: setting true on an absent slot makes it present with
            // value 0.
            set { if (value == (_soldier_1_id == null)) _soldier_1_id = value ? this.soldier_1_id : (int?)null; }
        }
        private bool ShouldSerializesoldier_1_id() { return soldier_1_idSpecified; }
        public void Resetsoldier_1_id() { soldier_1_idSpecified = false; }
        private int? _soldier_2_id;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldier_2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soldier_2_id
        {
            get { return _soldier_2_id ?? default(int); }
            set { _soldier_2_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_2_idSpecified
        {
            get { return _soldier_2_id != null; }
            set { if (value == (_soldier_2_id == null)) _soldier_2_id = value ? this.soldier_2_id : (int?)null; }
        }
        private bool ShouldSerializesoldier_2_id() { return soldier_2_idSpecified; }
        public void Resetsoldier_2_id() { soldier_2_idSpecified = false; }
        private int? _soldier_3_id;
        /// <summary>
        /// Holds fields received under tags this class does not map. The extension helper creates
        /// it lazily on demand, and it is null until then.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldier_3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int soldier_3_id
        {
            get { return _soldier_3_id ?? default(int); }
            set { _soldier_3_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_3_idSpecified
        {
            get { return _soldier_3_id != null; }
            set { if (value == (_soldier_3_id == null)) _soldier_3_id = value ? this.soldier_3_id : (int?)null; }
        }
        private bool ShouldSerializesoldier_3_id() { return soldier_3_idSpecified; }
        public void Resetsoldier_3_id() { soldier_3_idSpecified = false; }

        /// <summary>
        /// Explicit IExtensible implementation, used by protobuf-net to keep unknown fields across
        /// a read and write. When createIfMissing is false and nothing was stored, it can return
        /// null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message of kind CS with six optional ulong fields: a player guid, a config uid, a king uid
    /// and three soldier uids, under tags 1 to 6.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeBatConfig")]
    public class CSChangeBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        /// <summary>
        /// Nullable so that an absent guid is omitted on the wire rather than sent as 0.
        /// </summary>
        private ulong? _player_guid;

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
            // Turning presence on when the field is unset stores 0. Turning it off discards any
            // stored guid.
            set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
        }
        private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
        public void Resetplayer_guid() { player_guidSpecified = false; }
        private ulong? _batConfigUid;

        /// <summary>
        /// Tag 2 carries a ulong config uid. This is the same type as BatConfig.uid but lives in a
        /// separate message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"batConfigUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong batConfigUid
        {
            get { return _batConfigUid ?? default(ulong); }
            set { _batConfigUid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool batConfigUidSpecified
        {
            get { return _batConfigUid != null; }
            set { if (value == (_batConfigUid == null)) _batConfigUid = value ? this.batConfigUid : (ulong?)null; }
        }
        private bool ShouldSerializebatConfigUid() { return batConfigUidSpecified; }
        public void ResetbatConfigUid() { batConfigUidSpecified = false; }
        private ulong? _king_uid;

        /// <summary>
        /// king_uid is a ulong here, whereas BatConfig stores kingid as an int under a different
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"king_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong king_uid
        {
            get { return _king_uid ?? default(ulong); }
            set { _king_uid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool king_uidSpecified
        {
            get { return _king_uid != null; }
            set { if (value == (_king_uid == null)) _king_uid = value ? this.king_uid : (ulong?)null; }
        }
        private bool ShouldSerializeking_uid() { return king_uidSpecified; }
        public void Resetking_uid() { king_uidSpecified = false; }
        private ulong? _soldier_1_uid;

        /// <summary>
        /// Tags 4 to 6 carry the three soldier slots. A slot left unspecified is not written at
        /// all, so a receiver sees it as absent, not as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldier_1_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_1_uid
        {
            get { return _soldier_1_uid ?? default(ulong); }
            set { _soldier_1_uid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_1_uidSpecified
        {
            get { return _soldier_1_uid != null; }
            set { if (value == (_soldier_1_uid == null)) _soldier_1_uid = value ? this.soldier_1_uid : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_1_uid() { return soldier_1_uidSpecified; }
        public void Resetsoldier_1_uid() { soldier_1_uidSpecified = false; }
        private ulong? _soldier_2_uid;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldier_2_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_2_uid
        {
            get { return _soldier_2_uid ?? default(ulong); }
            set { _soldier_2_uid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_2_uidSpecified
        {
            get { return _soldier_2_uid != null; }
            set { if (value == (_soldier_2_uid == null)) _soldier_2_uid = value ? this.soldier_2_uid : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_2_uid() { return soldier_2_uidSpecified; }
        public void Resetsoldier_2_uid() { soldier_2_uidSpecified = false; }
        private ulong? _soldier_3_uid;
        /// <summary>
        /// Unknown-field store for this message, created only when the serializer or a caller
        /// requests it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"soldier_3_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_3_uid
        {
            get { return _soldier_3_uid ?? default(ulong); }
            set { _soldier_3_uid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_3_uidSpecified
        {
            get { return _soldier_3_uid != null; }
            set { if (value == (_soldier_3_uid == null)) _soldier_3_uid = value ? this.soldier_3_uid : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_3_uid() { return soldier_3_uidSpecified; }
        public void Resetsoldier_3_uid() { soldier_3_uidSpecified = false; }

        /// <summary>
        /// Same lazy extension lookup as in BatConfig, bound to this instance's own field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Constant id, identical for every instance and independent of field contents. Changing it
        /// would change how the message is identified outside this class.
        /// </summary>
        public uint p_msgId { get { return 2239323162; } }

        /// <summary>
        /// Reports this message as kind CS. The SC classes below return ProtoType.SC instead.
        /// </summary>
        public ProtoType p_protoType { get { return ProtoType.CS; } }

        /// <summary>
        /// Literal that matches the ProtoContract name on the class, so renaming one without the
        /// other makes them disagree.
        /// </summary>
        public string p_typeName { get { return "CSChangeBatConfig"; } }
        /// <summary>
        /// Returns the shared static field instead of calling typeof each time. All instances
        /// therefore see whatever p_cacheType currently holds.
        /// </summary>
        public global::System.Type p_type { get { return p_cacheType; } }
        /// <summary>
        /// Static and not readonly. It is set once when the type is initialized and shared across
        /// every instance.
        /// </summary>
        public static System.Type p_cacheType = typeof(CSChangeBatConfig);
    }

    /// <summary>
    /// Message of kind SC that carries only a required response code under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeBatConfig")]
    public class SCChangeBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        /// <summary>
        /// Not nullable, so there is no Specified or Reset pair. A new instance holds
        /// ResponseCode's zero value.
        /// </summary>
        private global::msgmodel.ResponseCode _code;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired = true makes protobuf-net always write code, even at its default, and expect
        /// it when reading.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::msgmodel.ResponseCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Fixed id for this SC message, distinct from the one on CSChangeBatConfig.
        /// </summary>
        public uint p_msgId { get { return 1289530400; } }

        public ProtoType p_protoType { get { return ProtoType.SC; } }

        public string p_typeName { get { return "SCChangeBatConfig"; } }
        public global::System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(SCChangeBatConfig);
    }

    /// <summary>
    /// Plain record without a message id. It holds a king id, three optional int soldier ids and a
    /// repeated list of ints.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SurvivalBatConfig")]
    public class SurvivalBatConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the list is never null and the same instance lives as
        /// long as the object.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _op_soldier_id = new global::System.Collections.Generic.List<int>();
        private int? _kingid;

        /// <summary>
        /// Here kingid is tag 1, whereas in BatConfig it is tag 2, so the two records are not
        /// wire-compatible.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kingid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int kingid
        {
            get { return _kingid ?? default(int); }
            set { _kingid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool kingidSpecified
        {
            get { return _kingid != null; }
            set { if (value == (_kingid == null)) _kingid = value ? this.kingid : (int?)null; }
        }
        private bool ShouldSerializekingid() { return kingidSpecified; }
        public void Resetkingid() { kingidSpecified = false; }
        private int? _use_soldier_1_id;

        /// <summary>
        /// Tags 2 to 4 hold three optional int soldier ids with the usual presence handling.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"use_soldier_1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_soldier_1_id
        {
            get { return _use_soldier_1_id ?? default(int); }
            set { _use_soldier_1_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool use_soldier_1_idSpecified
        {
            get { return _use_soldier_1_id != null; }
            set { if (value == (_use_soldier_1_id == null)) _use_soldier_1_id = value ? this.use_soldier_1_id : (int?)null; }
        }
        private bool ShouldSerializeuse_soldier_1_id() { return use_soldier_1_idSpecified; }
        public void Resetuse_soldier_1_id() { use_soldier_1_idSpecified = false; }
        private int? _use_soldier_2_id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_soldier_2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_soldier_2_id
        {
            get { return _use_soldier_2_id ?? default(int); }
            set { _use_soldier_2_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool use_soldier_2_idSpecified
        {
            get { return _use_soldier_2_id != null; }
            set { if (value == (_use_soldier_2_id == null)) _use_soldier_2_id = value ? this.use_soldier_2_id : (int?)null; }
        }
        private bool ShouldSerializeuse_soldier_2_id() { return use_soldier_2_idSpecified; }
        public void Resetuse_soldier_2_id() { use_soldier_2_idSpecified = false; }
        private int? _use_soldier_3_id;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"use_soldier_3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int use_soldier_3_id
        {
            get { return _use_soldier_3_id ?? default(int); }
            set { _use_soldier_3_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool use_soldier_3_idSpecified
        {
            get { return _use_soldier_3_id != null; }
            set { if (value == (_use_soldier_3_id == null)) _use_soldier_3_id = value ? this.use_soldier_3_id : (int?)null; }
        }
        private bool ShouldSerializeuse_soldier_3_id() { return use_soldier_3_idSpecified; }
        public void Resetuse_soldier_3_id() { use_soldier_3_idSpecified = false; }

        /// <summary>
        /// Repeated field with no IsPacked, so each element is written with its own tag 5 header.
        /// An empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name=@"op_soldier_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> op_soldier_id
        {
            // Getter only: protobuf-net fills this existing list while reading, and callers change
            // its contents instead of replacing it.
            get { return _op_soldier_id; }
        }
        /// <summary>
        /// Unknown-field store, left null until first requested.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message of kind CS with five optional ulong fields: a player guid, a king uid and three
    /// soldier slots under tags 1 to 5.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeSurvivalUseingBatConfig")]
    public class CSChangeSurvivalUseingBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        private ulong? _player_guid;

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
            set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
        }
        private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
        public void Resetplayer_guid() { player_guidSpecified = false; }
        /// <summary>
        /// Here king_uid is tag 2, while in CSChangeBatConfig it is tag 3.
        /// </summary>
        private ulong? _king_uid;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"king_uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong king_uid
        {
            get { return _king_uid ?? default(ulong); }
            set { _king_uid = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool king_uidSpecified
        {
            get { return _king_uid != null; }
            set { if (value == (_king_uid == null)) _king_uid = value ? this.king_uid : (ulong?)null; }
        }
        private bool ShouldSerializeking_uid() { return king_uidSpecified; }
        public void Resetking_uid() { king_uidSpecified = false; }
        /// <summary>
        /// Unlike BatConfig and SurvivalBatConfig, the soldier ids here are ulong, so values above
        /// int range can be sent.
        /// </summary>
        private ulong? _soldier_1_id;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"soldier_1_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_1_id
        {
            get { return _soldier_1_id ?? default(ulong); }
            set { _soldier_1_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_1_idSpecified
        {
            get { return _soldier_1_id != null; }
            set { if (value == (_soldier_1_id == null)) _soldier_1_id = value ? this.soldier_1_id : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_1_id() { return soldier_1_idSpecified; }
        public void Resetsoldier_1_id() { soldier_1_idSpecified = false; }
        private ulong? _soldier_2_id;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"soldier_2_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_2_id
        {
            get { return _soldier_2_id ?? default(ulong); }
            set { _soldier_2_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_2_idSpecified
        {
            get { return _soldier_2_id != null; }
            set { if (value == (_soldier_2_id == null)) _soldier_2_id = value ? this.soldier_2_id : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_2_id() { return soldier_2_idSpecified; }
        public void Resetsoldier_2_id() { soldier_2_idSpecified = false; }
        private ulong? _soldier_3_id;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"soldier_3_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong soldier_3_id
        {
            get { return _soldier_3_id ?? default(ulong); }
            set { _soldier_3_id = value; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public bool soldier_3_idSpecified
        {
            get { return _soldier_3_id != null; }
            // Setting presence false discards the stored value, and the getter then returns 0.
            set { if (value == (_soldier_3_id == null)) _soldier_3_id = value ? this.soldier_3_id : (ulong?)null; }
        }
        private bool ShouldSerializesoldier_3_id() { return soldier_3_idSpecified; }
        public void Resetsoldier_3_id() { soldier_3_idSpecified = false; }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Constant id returned for every instance of this message.
        /// </summary>
        public uint p_msgId { get { return 4114000882; } }

        public ProtoType p_protoType { get { return ProtoType.CS; } }

        public string p_typeName { get { return "CSChangeSurvivalUseingBatConfig"; } }
        public global::System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(CSChangeSurvivalUseingBatConfig);
    }

    /// <summary>
    /// Message of kind SC with a single required response code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeSurvivalUseingBatConfig")]
    public class SCChangeSurvivalUseingBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        private global::msgmodel.ResponseCode _code;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Always serialized because it is required. A fresh instance sends ResponseCode's zero
        /// value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::msgmodel.ResponseCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Fixed id for this message, separate from the other five.
        /// </summary>
        public uint p_msgId { get { return 2582216219; } }

        public ProtoType p_protoType { get { return ProtoType.SC; } }

        public string p_typeName { get { return "SCChangeSurvivalUseingBatConfig"; } }
        public global::System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(SCChangeSurvivalUseingBatConfig);
    }

    /// <summary>
    /// Message of kind CS whose only data field is an optional player guid under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSChangeSurvivalBatConfig")]
    public class CSChangeSurvivalBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        private ulong? _player_guid;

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
            // Same presence toggle as the other messages. An unset guid is omitted, not written as
            // 0.
            set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
        }
        private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
        public void Resetplayer_guid() { player_guidSpecified = false; }
        /// <summary>
        /// Holds any fields beyond tag 1 that arrive on the wire, created lazily.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Constant id, the same for every instance.
        /// </summary>
        public uint p_msgId { get { return 3549030611; } }

        public ProtoType p_protoType { get { return ProtoType.CS; } }

        public string p_typeName { get { return "CSChangeSurvivalBatConfig"; } }
        public global::System.Type p_type { get { return p_cacheType; } }
        public static System.Type p_cacheType = typeof(CSChangeSurvivalBatConfig);
    }

    /// <summary>
    /// Message of kind SC carrying only a required response code.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCChangeSurvivalBatConfig")]
    public class SCChangeSurvivalBatConfig : global::ProtoBuf.IExtensible, IProtoObject
    {
        private global::msgmodel.ResponseCode _code;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required with no presence tracking: the code is written on every serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::msgmodel.ResponseCode code
        {
            get { return _code; }
            set { _code = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Fixed id, the same for every instance of this message.
        /// </summary>
        public uint p_msgId { get { return 4034034894; } }

        public ProtoType p_protoType { get { return ProtoType.SC; } }

        public string p_typeName { get { return "SCChangeSurvivalBatConfig"; } }
        public global::System.Type p_type { get { return p_cacheType; } }
        /// <summary>
        /// Shared static type reference that p_type returns, set when the type is initialized.
        /// </summary>
        public static System.Type p_cacheType = typeof(SCChangeSurvivalBatConfig);
    }

}

/*
 * Four protobuf-net message contracts: two client-to-server (CS) messages carrying an optional
 * roomId and uid, and two server-to-client (SC) messages with no fields. Each field sits in a
 * nullable backing store, so an unset field is left out when serialized and reads back as 0. Each
 * class implements IExtensible, keeping unknown wire fields in an extension object created on
 * demand. Each class also implements IProtoObject, exposing a constant message id, a direction, a
 * type name and a cached Type for callers that route messages.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace msgmodel {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSLoadMapDataOver")]
    
  public partial class CSLoadMapDataOver : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
  {
    public CSLoadMapDataOver() {}
    /// <summary>
    /// Null means the field was never set or was reset, so it is not written to the wire.
    /// </summary>
    private uint? _roomId;
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roomId
    {
      // An unset field reads as 0, the same as an explicit 0; check roomIdSpecified to tell them
      // apart.
      get { return _roomId ?? default(uint); }
      set { _roomId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool roomIdSpecified
    {
      get {return _roomId != null;}
        // Does nothing if the field is already in the requested state. Setting true on an unset
        // field stores the getter's default, so it becomes an explicit 0 and is serialized.
        // Setting false discards any stored value.
        set {bool shouldBeSet = value;bool isSet = _roomId != null;if (shouldBeSet == isSet) {return;}if (shouldBeSet) {_roomId = roomId;} else {_roomId = null;}}
    }

    /// <summary>
    /// protobuf-net finds this private method by its ShouldSerialize prefix plus the member name
    /// and skips field 1 when it returns false.
    /// </summary>
    private bool ShouldSerializeroomId() { return roomIdSpecified; }
    /// <summary>
    /// Same as setting roomIdSpecified to false, so a later serialize omits field 1.
    /// </summary>
    public void ResetroomId() { this.roomIdSpecified = false; }

    private int? _uid;
    /// <summary>
    /// With signed TwosComplement encoding, a negative uid is written as a 10-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid
    {
      get { return _uid ?? default(int); }
      set { _uid = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get {return _uid != null;}
        // Same rules as roomIdSpecified: setting true on an unset uid makes it an explicit 0.
        set {bool shouldBeSet = value;bool isSet = _uid != null;if (shouldBeSet == isSet) {return;}if (shouldBeSet) {_uid = uid;} else {_uid = null;}}
    }

    private bool ShouldSerializeuid() { return uidSpecified; }
    public void Resetuid() { this.uidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Passes the field by ref so the helper can create and store the extension object on first
    /// need when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
     /// <summary>
     /// These getters return constants and hold no per-instance state. p_cacheType is a static
     /// field set once per class, and p_type returns it.
     /// </summary>
     public uint p_msgId { get { return 1320954247u; } } public global::ProtoBuf.ProtoType p_protoType { get { return ProtoType.CS; } } public string p_typeName { get { return "CSLoadMapDataOver"; } } public System.Type p_type { get { return p_cacheType; } } public static System.Type p_cacheType = typeof(CSLoadMapDataOver);
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCLoadMapDataOver")]
    
  public partial class SCLoadMapDataOver : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
  {
    /// <summary>
    /// Has no members, so a serialized instance carries only any extension data it holds.
    /// </summary>
    public SCLoadMapDataOver() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
     public uint p_msgId { get { return 2266618301u; } } public global::ProtoBuf.ProtoType p_protoType { get { return ProtoType.SC; } } public string p_typeName { get { return "SCLoadMapDataOver"; } } public System.Type p_type { get { return p_cacheType; } } public static System.Type p_cacheType = typeof(SCLoadMapDataOver);
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSBattlePlayOver")]
    
  public partial class CSBattlePlayOver : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
  {
    /// <summary>
    /// Same layout and rules as CSLoadMapDataOver: roomId is field 1 and uid is field 2, both
    /// optional.
    /// </summary>
    public CSBattlePlayOver() {}
    private uint? _roomId;
    [global::ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint roomId
    {
      get { return _roomId ?? default(uint); }
      set { _roomId = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool roomIdSpecified
    {
      get {return _roomId != null;}
        set {bool shouldBeSet = value;bool isSet = _roomId != null;if (shouldBeSet == isSet) {return;}if (shouldBeSet) {_roomId = roomId;} else {_roomId = null;}}
    }

    private bool ShouldSerializeroomId() { return roomIdSpecified; }
    public void ResetroomId() { this.roomIdSpecified = false; }

    private int? _uid;
    [global::ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int uid
    {
      get { return _uid ?? default(int); }
      set { _uid = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get {return _uid != null;}
        set {bool shouldBeSet = value;bool isSet = _uid != null;if (shouldBeSet == isSet) {return;}if (shouldBeSet) {_uid = uid;} else {_uid = null;}}
    }

    private bool ShouldSerializeuid() { return uidSpecified; }
    public void Resetuid() { this.uidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
     /// <summary>
     /// Differs from CSLoadMapDataOver only in its constant id and type name, which let a receiver
     /// tell the two apart.
     /// </summary>
     public uint p_msgId { get { return 2853087092u; } } public global::ProtoBuf.ProtoType p_protoType { get { return ProtoType.CS; } } public string p_typeName { get { return "CSBattlePlayOver"; } } public System.Type p_type { get { return p_cacheType; } } public static System.Type p_cacheType = typeof(CSBattlePlayOver);
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCBattlePlayOver")]
    
  public partial class SCBattlePlayOver : global::ProtoBuf.IExtensible, global::ProtoBuf.IProtoObject
  {
    /// <summary>
    /// Fieldless reply, paired with CSBattlePlayOver and marked ProtoType.SC.
    /// </summary>
    public SCBattlePlayOver() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
     /// <summary>
     /// Direction is SC, so this id and name identify the server-to-client form of the battle-over
     /// message.
     /// </summary>
     public uint p_msgId { get { return 2011649097u; } } public global::ProtoBuf.ProtoType p_protoType { get { return ProtoType.SC; } } public string p_typeName { get { return "SCBattlePlayOver"; } } public System.Type p_type { get { return p_cacheType; } } public static System.Type p_cacheType = typeof(SCBattlePlayOver);
  }
}

/*
 * Defines protobuf-net contracts for request, response and push messages: claiming mail rewards,
 * pushing and removing notices, bulletin requests, and reading or changing a Phiz entry. Each
 * optional scalar lives in a nullable backing field whose null state means "not on the wire". The
 * public getter turns null into a default, the Specified property reports or clears presence, and
 * ShouldSerializeX lets the serializer skip unset fields. Repeated fields are readonly lists that
 * exist from construction. Top-level messages also implement IProtoObject, exposing a fixed id, a
 * direction tag, a type name and a cached Type, so a caller holding only the interface can tell
 * which message it has.
 */
#pragma warning disable 1591, 0612

namespace msgmodel
{
  
  /// <summary>
  /// Client request carrying an optional player_guid and a repeated list of maiUids; it pairs by
  /// name with SCMailReceiveReward.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CSMailReceiveReward")]
  [global::System.Serializable]
  public class CSMailReceiveReward : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public CSMailReceiveReward() {}

    /// <summary>
    /// A null value means field 1 is absent. The getter then yields 0, so a read alone cannot tell
    /// "unset" from "set to 0"; use player_guidSpecified for that.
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
      // The assignment runs only when the requested state differs from the current one. Example:
      // with _player_guid null, setting true stores the getter's value 0, making the field present
      // with 0. With _player_guid 7, setting true does nothing and setting false stores null.
      // Setting false while already null is a no-op.
      set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize-prefixed methods by name through reflection, so this can
    /// stay private. The serializer writes field 1 only when this returns true, which keeps unset
    /// fields off the wire.
    /// </summary>
    private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
    /// <summary>
    /// Clears presence by going through the Specified setter. The next serialization omits the
    /// field and the getter falls back to 0.
    /// </summary>
    public void Resetplayer_guid() { player_guidSpecified = false; }

    /// <summary>
    /// The list has no setter and is never null. Deserialization appends into this same instance,
    /// and callers should Add or Clear rather than replace it. An empty list writes nothing for
    /// field 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _maiUids = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// TwosComplement selects plain varint encoding, not zigzag. Each id is written as its own
    /// field-2 entry because no packed option is set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"maiUids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> maiUids
    {
      get { return _maiUids; }
    }

    /// <summary>
    /// Holds field data this contract does not declare, so it can be kept when the message is read
    /// and written again. It stays null until GetExtensionObject is called with createIfMissing
    /// true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// A constant per message type that differs across the types shown here. It is not a serialized
    /// field and has no ProtoMember attribute.
    /// </summary>
    public uint p_msgId { get { return 3094870239u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.CS; } }

    public string p_typeName { get { return "CSMailReceiveReward"; } }

    /// <summary>
    /// p_type returns this static field instead of calling GetType. Every instance therefore
    /// reports the same Type, whatever this field currently holds.
    /// </summary>
    public static System.Type p_cacheType = typeof(CSMailReceiveReward);
    public System.Type p_type  { get { return p_cacheType; } }
  }

  /// <summary>
  /// Server reply to a mail reward claim, made of a required status code and an optional
  /// MailRsparray payload.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"SCMailReceiveReward")]
  [global::System.Serializable]
  public class SCMailReceiveReward : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public SCMailReceiveReward() {}

    /// <summary>
    /// Not nullable because field 1 is required: it is always written, and a new instance holds the
    /// enum's zero value until it is assigned.
    /// </summary>
    private ResponseCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseCode code
    {
      get { return _code; }
      set { _code = value; }
    }

    /// <summary>
    /// There is no Specified pair here. DefaultValue(null) tells the serializer that null is the
    /// default, so a null result is not written. A reply read without field 2 leaves result null,
    /// and callers must check for that before use.
    /// </summary>
    private MailRsparray _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MailRsparray result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public uint p_msgId { get { return 893187040u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.SC; } }

    public string p_typeName { get { return "SCMailReceiveReward"; } }

    public static System.Type p_cacheType = typeof(SCMailReceiveReward);
    public System.Type p_type  { get { return p_cacheType; } }
  }

  /// <summary>
  /// A nested record with no message id. In the code shown it is carried inside
  /// DSCPushNotice.notices. Required members are showType, uid and jump; the rest are optional with
  /// the nullable-plus-Specified pattern.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"Notice")]
  [global::System.Serializable]
  public class Notice : global::ProtoBuf.IExtensible
  {
    public Notice() {}
    
    /// <summary>
    /// Reads as 0 when unset. The pattern repeats for endTime and spaceTime, so a 0 read alone does
    /// not show whether the sender supplied the value.
    /// </summary>
    private int? _startTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int startTime
    {
      get { return _startTime ?? default(int); }
      set { _startTime = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool startTimeSpecified
    {
      get { return _startTime != null; }
      set { if (value == (_startTime == null)) _startTime = value ? this.startTime : (int?)null; }
    }
    private bool ShouldSerializestartTime() { return startTimeSpecified; }
    public void ResetstartTime() { startTimeSpecified = false; }

    private int? _endTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endTime
    {
      get { return _endTime ?? default(int); }
      set { _endTime = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool endTimeSpecified
    {
      get { return _endTime != null; }
      set { if (value == (_endTime == null)) _endTime = value ? this.endTime : (int?)null; }
    }
    private bool ShouldSerializeendTime() { return endTimeSpecified; }
    public void ResetendTime() { endTimeSpecified = false; }

    private Notice.NoticeType? _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Notice.NoticeType type
    {
      // When unset this reads PanelNotice, the enum's zero value, so an absent type and an
      // explicit PanelNotice look the same unless typeSpecified is checked.
      get { return _type ?? Notice.NoticeType.PanelNotice; }
      set { _type = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (Notice.NoticeType?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    public void Resettype() { typeSpecified = false; }

    private int? _spaceTime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"spaceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int spaceTime
    {
      get { return _spaceTime ?? default(int); }
      set { _spaceTime = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool spaceTimeSpecified
    {
      get { return _spaceTime != null; }
      set { if (value == (_spaceTime == null)) _spaceTime = value ? this.spaceTime : (int?)null; }
    }
    private bool ShouldSerializespaceTime() { return spaceTimeSpecified; }
    public void ResetspaceTime() { spaceTimeSpecified = false; }

    /// <summary>
    /// Field 5 is required and stored without a nullable, so it is always serialized. A fresh
    /// Notice sends Once, value 0, unless it is set.
    /// </summary>
    private Notice.ShowType _showType;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"showType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Notice.ShowType showType
    {
      get { return _showType; }
      set { _showType = value; }
    }

    /// <summary>
    /// Repeated nested NoticeDetails messages. Like every list here, it is created once, filled in
    /// place and never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<NoticeDetails> _details = new global::System.Collections.Generic.List<NoticeDetails>();
    [global::ProtoBuf.ProtoMember(6, Name = @"details", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<NoticeDetails> details
    {
      get { return _details; }
    }

    /// <summary>
    /// Field 7 is required and always written. A new Notice sends 0 unless uid is assigned.
    /// </summary>
    private long _uid;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }

    private Notice.FlagType? _flag;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Notice.FlagType flag
    {
      // When unset this falls back to wait, value 0, the same as an explicit wait.
      get { return _flag ?? Notice.FlagType.wait; }
      set { _flag = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool flagSpecified
    {
      get { return _flag != null; }
      set { if (value == (_flag == null)) _flag = value ? this.flag : (Notice.FlagType?)null; }
    }
    private bool ShouldSerializeflag() { return flagSpecified; }
    public void Resetflag() { flagSpecified = false; }

    private Notice.LangType? _lang;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Notice.LangType lang
    {
      // The fallback here is Custom, value 1, not the enum's zero value Templat. A new Notice
      // reads lang as Custom with langSpecified false. Setting langSpecified to true stores
      // Custom, because the setter copies the current getter value.
      get { return _lang ?? Notice.LangType.Custom; }
      set { _lang = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool langSpecified
    {
      get { return _lang != null; }
      set { if (value == (_lang == null)) _lang = value ? this.lang : (Notice.LangType?)null; }
    }
    private bool ShouldSerializelang() { return langSpecified; }
    public void Resetlang() { langSpecified = false; }

    /// <summary>
    /// Field 10 is required and has no nullable wrapper, so it is always serialized with whatever
    /// JumpType value it holds.
    /// </summary>
    private JumpType _jump;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"jump", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public JumpType jump
    {
      get { return _jump; }
      set { _jump = value; }
    }

    private string _weburl;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"weburl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string weburl
    {
      // Null is turned into an empty string for readers, so weburlSpecified is the only way to
      // tell "absent" from "". Assigning null through the setter clears presence. Setting
      // weburlSpecified to true while null stores "", which is then serialized as an empty string
      // field.
      get { return _weburl ?? string.Empty; }
      set { _weburl = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool weburlSpecified
    {
      get { return _weburl != null; }
      set { if (value == (_weburl == null)) _weburl = value ? this.weburl : (string)null; }
    }
    private bool ShouldSerializeweburl() { return weburlSpecified; }
    public void Resetweburl() { weburlSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    /// <summary>
    /// Each nested enum sets its protobuf names and values to match its C# members. Changing a
    /// number here changes the wire value and breaks compatibility with peers already using it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"FlagType")]
    public enum FlagType
          {
                [global::ProtoBuf.ProtoEnum(Name = @"wait", Value = 0)]
                wait = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"run", Value = 1)]
                run = 1
    }
    
    [global::ProtoBuf.ProtoContract(Name = @"LangType")]
    public enum LangType
          {
                [global::ProtoBuf.ProtoEnum(Name = @"Templat", Value = 0)]
                Templat = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"Custom", Value = 1)]
                Custom = 1
    }
    
    [global::ProtoBuf.ProtoContract(Name = @"NoticeType")]
    public enum NoticeType
          {
                [global::ProtoBuf.ProtoEnum(Name = @"PanelNotice", Value = 0)]
                PanelNotice = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"RunNotice", Value = 1)]
                RunNotice = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"CoverNotice", Value = 2)]
                CoverNotice = 2
    }
    
    [global::ProtoBuf.ProtoContract(Name = @"ShowType")]
    public enum ShowType
          {
                [global::ProtoBuf.ProtoEnum(Name = @"Once", Value = 0)]
                Once = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"Loop", Value = 1)]
                Loop = 1
    }
    
  }
  
  /// <summary>
  /// Holds only a required long uid, written as field 1 on every serialization. It has no message
  /// id, so it is not dispatched as a standalone IProtoObject in the code shown.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"RemoveNotice")]
  [global::System.Serializable]
  public class RemoveNotice : global::ProtoBuf.IExtensible
  {
    public RemoveNotice() {}
    
    private long _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  /// <summary>
  /// Pushed with the DSC direction tag. Its only payload is the repeated notices list, and an empty
  /// list serializes to a body with no fields.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"DSCPushNotice")]
  [global::System.Serializable]
  public class DSCPushNotice : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public DSCPushNotice() {}
    
    private readonly global::System.Collections.Generic.List<Notice> _notices = new global::System.Collections.Generic.List<Notice>();
    [global::ProtoBuf.ProtoMember(1, Name = @"notices", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Notice> notices
    {
      get { return _notices; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Like the other ids, a fixed value that identifies this message type through IProtoObject and
    /// is not part of the serialized body.
    /// </summary>
    public uint p_msgId { get { return 3283055279u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.DSC; } }

    public string p_typeName { get { return "DSCPushNotice"; } }

    public static System.Type p_cacheType = typeof(DSCPushNotice);
    public System.Type p_type  { get { return p_cacheType; } }
  }
  
  /// <summary>
  /// Client request carrying an optional player_guid and an optional recv_bulletin_time. Both use
  /// the nullable-plus-Specified pattern.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CSUpdateRecvBulletinTime")]
  [global::System.Serializable]
  public class CSUpdateRecvBulletinTime : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public CSUpdateRecvBulletinTime() {}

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
    /// Reads as 0 when unset. Only recv_bulletin_timeSpecified shows whether the sender actually
    /// supplied a time.
    /// </summary>
    private int? _recv_bulletin_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recv_bulletin_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int recv_bulletin_time
    {
      get { return _recv_bulletin_time ?? default(int); }
      set { _recv_bulletin_time = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool recv_bulletin_timeSpecified
    {
      get { return _recv_bulletin_time != null; }
      set { if (value == (_recv_bulletin_time == null)) _recv_bulletin_time = value ? this.recv_bulletin_time : (int?)null; }
    }
    private bool ShouldSerializerecv_bulletin_time() { return recv_bulletin_timeSpecified; }
    public void Resetrecv_bulletin_time() { recv_bulletin_timeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public uint p_msgId { get { return 3680937267u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.CS; } }

    public string p_typeName { get { return "CSUpdateRecvBulletinTime"; } }

    public static System.Type p_cacheType = typeof(CSUpdateRecvBulletinTime);
    public System.Type p_type  { get { return p_cacheType; } }
  }
  
  /// <summary>
  /// Declares no fields, so its serialized body is empty unless extension data is attached. The
  /// request is identified only by its id, direction and type name.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CSLoadPageBulletin")]
  [global::System.Serializable]
  public class CSLoadPageBulletin : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public CSLoadPageBulletin() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    public uint p_msgId { get { return 3772129667u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.CS; } }

    public string p_typeName { get { return "CSLoadPageBulletin"; } }

    public static System.Type p_cacheType = typeof(CSLoadPageBulletin);
    public System.Type p_type  { get { return p_cacheType; } }
  }
  
  /// <summary>
  /// A nested record with optional uid, itemId, limitPhizDeadTime and stat. With no message id it
  /// travels only inside other messages.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"Phiz")]
  [global::System.Serializable]
  public class Phiz : global::ProtoBuf.IExtensible
  {
    public Phiz() {}
    
    private ulong? _uid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong uid
    {
      get { return _uid ?? default(ulong); }
      set { _uid = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool uidSpecified
    {
      get { return _uid != null; }
      set { if (value == (_uid == null)) _uid = value ? this.uid : (ulong?)null; }
    }
    private bool ShouldSerializeuid() { return uidSpecified; }
    public void Resetuid() { uidSpecified = false; }

    private int? _itemId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int itemId
    {
      get { return _itemId ?? default(int); }
      set { _itemId = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool itemIdSpecified
    {
      get { return _itemId != null; }
      set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
    }
    private bool ShouldSerializeitemId() { return itemIdSpecified; }
    public void ResetitemId() { itemIdSpecified = false; }

    /// <summary>
    /// Reads as 0 when unset, the same as an explicit 0, unless limitPhizDeadTimeSpecified is
    /// checked.
    /// </summary>
    private int? _limitPhizDeadTime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"limitPhizDeadTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int limitPhizDeadTime
    {
      get { return _limitPhizDeadTime ?? default(int); }
      set { _limitPhizDeadTime = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool limitPhizDeadTimeSpecified
    {
      get { return _limitPhizDeadTime != null; }
      set { if (value == (_limitPhizDeadTime == null)) _limitPhizDeadTime = value ? this.limitPhizDeadTime : (int?)null; }
    }
    private bool ShouldSerializelimitPhizDeadTime() { return limitPhizDeadTimeSpecified; }
    public void ResetlimitPhizDeadTime() { limitPhizDeadTimeSpecified = false; }

    private Phiz.PhizStat? _stat;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"stat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Phiz.PhizStat stat
    {
      // When unset this falls back to HadBuy, value 0. An absent stat and an explicit HadBuy
      // therefore read the same.
      get { return _stat ?? Phiz.PhizStat.HadBuy; }
      set { _stat = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool statSpecified
    {
      get { return _stat != null; }
      set { if (value == (_stat == null)) _stat = value ? this.stat : (Phiz.PhizStat?)null; }
    }
    private bool ShouldSerializestat() { return statSpecified; }
    public void Resetstat() { statSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    /// <summary>
    /// Values 0 to 4 are written as varints through TwosComplement. An unknown number from a newer
    /// peer would not match any member shown here.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PhizStat")]
    public enum PhizStat
            {
                  [global::ProtoBuf.ProtoEnum(Name = @"HadBuy", Value = 0)]
                  HadBuy = 0,
                  [global::ProtoBuf.ProtoEnum(Name = @"NotBuy", Value = 1)]
                  NotBuy = 1,
                  [global::ProtoBuf.ProtoEnum(Name = @"CanUse", Value = 2)]
                  CanUse = 2,
                  [global::ProtoBuf.ProtoEnum(Name = @"CantUse", Value = 3)]
                  CantUse = 3,
                  [global::ProtoBuf.ProtoEnum(Name = @"CantBuy", Value = 4)]
                  CantBuy = 4
      }
    
  }
  
  /// <summary>
  /// Client request naming a player_guid and a phizUid, both optional. It pairs by name with
  /// SCChangePhiz, which returns only a status code.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CSChangePhiz")]
  [global::System.Serializable]
  public class CSChangePhiz : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public CSChangePhiz() {}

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
    /// An unset phizUid reads as 0. Check phizUidSpecified before treating 0 as a real identifier.
    /// </summary>
    private ulong? _phizUid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"phizUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong phizUid
    {
      get { return _phizUid ?? default(ulong); }
      set { _phizUid = value; }
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool phizUidSpecified
    {
      get { return _phizUid != null; }
      set { if (value == (_phizUid == null)) _phizUid = value ? this.phizUid : (ulong?)null; }
    }
    private bool ShouldSerializephizUid() { return phizUidSpecified; }
    public void ResetphizUid() { phizUidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public uint p_msgId { get { return 3286016238u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.CS; } }

    public string p_typeName { get { return "CSChangePhiz"; } }

    public static System.Type p_cacheType = typeof(CSChangePhiz);
    public System.Type p_type  { get { return p_cacheType; } }
  }
  
  /// <summary>
  /// Reply holding only a required ResponseCode. It is always written, and a new instance carries
  /// the enum's zero value until code is assigned.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"SCChangePhiz")]
  [global::System.Serializable]
  public class SCChangePhiz : global::ProtoBuf.IExtensible,global::ProtoBuf.IProtoObject
  {
    public SCChangePhiz() {}

    private ResponseCode _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ResponseCode code
    {
      get { return _code; }
      set { _code = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Uses the SC direction tag, like SCMailReceiveReward. Its id is a fixed constant separate
    /// from the id of the CSChangePhiz request it answers.
    /// </summary>
    public uint p_msgId { get { return 2289496297u; } }

    public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.SC; } }

    public string p_typeName { get { return "SCChangePhiz"; } }

    public static System.Type p_cacheType = typeof(SCChangePhiz);
    public System.Type p_type  { get { return p_cacheType; } }
  }
  
}

#pragma warning restore 1591, 0612

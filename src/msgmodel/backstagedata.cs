/*
 * Declares the protobuf-net message contracts GMSPushdata, GMSResponse, GRank and GLog, each made
 * of optional integer or enum fields. Every field follows one pattern: a nullable backing field
 * records whether the value is present, and the public property maps absence to a default. A
 * companion Specified property reports or toggles that presence, and a ShouldSerialize hook lets
 * the serializer skip absent fields. A Reset method clears the field. Each class also implements
 * IExtensible and keeps an extension object, so fields the contract does not declare can travel
 * with the instance.
 */
namespace msgmodel {

/// <summary>
/// The Name given to ProtoContract is the message name protobuf-net uses for this type. The
/// Serializable attribute separately allows .NET binary-style serialization of the same class.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GMSPushdata")]
  public class GMSPushdata : global::ProtoBuf.IExtensible
  {
    public GMSPushdata() {}
    
    /// <summary>
    /// Null means rsp was never set or was reset. Only a non-null value is written to the wire.
    /// </summary>
    private int? _rsp;
    /// <summary>
    /// Field number 1 identifies rsp on the wire, so changing it breaks compatibility with existing
    /// data. TwosComplement uses plain varint encoding, so a negative value costs ten bytes instead
    /// of the short form ZigZag would give.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rsp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rsp
    {
      // When absent, this returns 0, so a caller cannot tell an explicit 0 from a missing value by
      // reading rsp alone. Check rspSpecified for that.
      get { return _rsp ?? default(int); }
      set { _rsp = value; }
    }
    /// <summary>
    /// Browsable(false) only hides the flag from designer property grids. It does not affect
    /// serialization.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    public bool rspSpecified
    {
      get { return _rsp != null; }
      // The assignment runs only when the requested state differs from the current one. For
      // example, true on an unset field stores 0 (the getter's default), making it present. False
      // on a field holding 7 sets it back to null, and a repeated true or false does nothing.
      set { if (value == (_rsp == null)) _rsp = value ? this.rsp : (int?)null; }
    }
    /// <summary>
    /// protobuf-net looks up a method named ShouldSerialize plus the member name by convention, so
    /// it may stay private. Renaming the property without renaming this method stops the omission
    /// of absent fields.
    /// </summary>
    private bool ShouldSerializersp() { return rspSpecified; }
    /// <summary>
    /// Clearing goes through the Specified setter, so the backing field becomes null and rsp is no
    /// longer serialized.
    /// </summary>
    public void Resetrsp() { rspSpecified = false; }

    /// <summary>
    /// The field starts null and is filled only when protobuf-net or a caller asks for the
    /// extension with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
	  /// <summary>
	  /// Implemented explicitly, so this is reachable only through an IExtensible reference.
	  /// Extensible.GetExtensionObject creates the store on demand through the ref argument.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A response message carrying a single result code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GMSResponse")]
  public class GMSResponse : global::ProtoBuf.IExtensible
  {
    public GMSResponse() {}
    
    /// <summary>
    /// Null here means no code was received or set, which is distinct from an explicit success.
    /// </summary>
    private GMSResponse.GmCode? _code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public GMSResponse.GmCode code
    {
      // An absent code reads as success, the enum member with value 0. A message without field 1
      // therefore looks successful to callers that ignore codeSpecified.
      get { return _code ?? GMSResponse.GmCode.success; }
      set { _code = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool codeSpecified
    {
      get { return _code != null; }
      // This uses the same toggle rule as the other Specified setters. Setting true on an absent
      // code stores success, and false clears it.
      set { if (value == (_code == null)) _code = value ? this.code : (GMSResponse.GmCode?)null; }
    }
    private bool ShouldSerializecode() { return codeSpecified; }
    /// <summary>
    /// After a reset, the code is not written, and readers on the other side see the success
    /// default.
    /// </summary>
    public void Resetcode() { codeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   
    /// <summary>
    /// ProtoEnum Value fixes the wire number of each member. Reordering the C# members is harmless,
    /// but changing a Value breaks decoding of stored or peer data.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GmCode")]
    public enum GmCode
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"success", Value=0)]
      success = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"fail", Value=1)]
      fail = 1,
            
      /// <summary>
      /// Wire value 2 is player_guid_err.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"player_guid_err", Value=2)]
      player_guid_err = 2
    }   
  }

  /// <summary>
  /// Holds six numbered pairs of integers. Pair k uses field number 2k-1 for loose_rank_time k and
  /// 2k for rank_d_value k, so pair 3 occupies fields 5 and 6.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GRank")]
  public class GRank : global::ProtoBuf.IExtensible
  {
    public GRank() {}
    
    /// <summary>
    /// Like every field in this class, this is optional and nullable, so any subset of the twelve
    /// values can be sent.
    /// </summary>
    private int? _loose_rank_time1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"loose_rank_time1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time1
    {
      get { return _loose_rank_time1 ?? default(int); }
      set { _loose_rank_time1 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time1Specified
    {
      get { return _loose_rank_time1 != null; }
      // Setting true on an absent loose_rank_time1 makes it present with value 0. Setting false
      // removes it from the next serialized output.
      set { if (value == (_loose_rank_time1 == null)) _loose_rank_time1 = value ? this.loose_rank_time1 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time1() { return loose_rank_time1Specified; }
    public void Resetloose_rank_time1() { loose_rank_time1Specified = false; }
    
    private int? _rank_d_value1;
    /// <summary>
    /// Field number 2 pairs rank_d_value1 with loose_rank_time1 in the numbering scheme.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_d_value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value1
    {
      get { return _rank_d_value1 ?? default(int); }
      set { _rank_d_value1 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value1Specified
    {
      get { return _rank_d_value1 != null; }
      set { if (value == (_rank_d_value1 == null)) _rank_d_value1 = value ? this.rank_d_value1 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value1() { return rank_d_value1Specified; }
    public void Resetrank_d_value1() { rank_d_value1Specified = false; }
    
    private int? _loose_rank_time2;
    /// <summary>
    /// The second pair starts at field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"loose_rank_time2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time2
    {
      get { return _loose_rank_time2 ?? default(int); }
      set { _loose_rank_time2 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time2Specified
    {
      get { return _loose_rank_time2 != null; }
      set { if (value == (_loose_rank_time2 == null)) _loose_rank_time2 = value ? this.loose_rank_time2 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time2() { return loose_rank_time2Specified; }
    public void Resetloose_rank_time2() { loose_rank_time2Specified = false; }
    
    private int? _rank_d_value2;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank_d_value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value2
    {
      get { return _rank_d_value2 ?? default(int); }
      set { _rank_d_value2 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value2Specified
    {
      get { return _rank_d_value2 != null; }
      set { if (value == (_rank_d_value2 == null)) _rank_d_value2 = value ? this.rank_d_value2 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value2() { return rank_d_value2Specified; }
    public void Resetrank_d_value2() { rank_d_value2Specified = false; }
    
    private int? _loose_rank_time3;
    /// <summary>
    /// Field 5 is loose_rank_time3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"loose_rank_time3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time3
    {
      get { return _loose_rank_time3 ?? default(int); }
      set { _loose_rank_time3 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time3Specified
    {
      get { return _loose_rank_time3 != null; }
      set { if (value == (_loose_rank_time3 == null)) _loose_rank_time3 = value ? this.loose_rank_time3 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time3() { return loose_rank_time3Specified; }
    public void Resetloose_rank_time3() { loose_rank_time3Specified = false; }
    
    private int? _rank_d_value3;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank_d_value3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value3
    {
      get { return _rank_d_value3 ?? default(int); }
      set { _rank_d_value3 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value3Specified
    {
      get { return _rank_d_value3 != null; }
      set { if (value == (_rank_d_value3 == null)) _rank_d_value3 = value ? this.rank_d_value3 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value3() { return rank_d_value3Specified; }
    public void Resetrank_d_value3() { rank_d_value3Specified = false; }
    
    private int? _loose_rank_time4;
    /// <summary>
    /// Field 7 is loose_rank_time4, the first half of pair 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"loose_rank_time4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time4
    {
      get { return _loose_rank_time4 ?? default(int); }
      set { _loose_rank_time4 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time4Specified
    {
      get { return _loose_rank_time4 != null; }
      set { if (value == (_loose_rank_time4 == null)) _loose_rank_time4 = value ? this.loose_rank_time4 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time4() { return loose_rank_time4Specified; }
    public void Resetloose_rank_time4() { loose_rank_time4Specified = false; }
    
    private int? _rank_d_value4;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rank_d_value4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value4
    {
      get { return _rank_d_value4 ?? default(int); }
      set { _rank_d_value4 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value4Specified
    {
      get { return _rank_d_value4 != null; }
      set { if (value == (_rank_d_value4 == null)) _rank_d_value4 = value ? this.rank_d_value4 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value4() { return rank_d_value4Specified; }
    public void Resetrank_d_value4() { rank_d_value4Specified = false; }
    
    private int? _loose_rank_time5;
    /// <summary>
    /// Field 9 is loose_rank_time5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"loose_rank_time5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time5
    {
      get { return _loose_rank_time5 ?? default(int); }
      set { _loose_rank_time5 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time5Specified
    {
      get { return _loose_rank_time5 != null; }
      set { if (value == (_loose_rank_time5 == null)) _loose_rank_time5 = value ? this.loose_rank_time5 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time5() { return loose_rank_time5Specified; }
    public void Resetloose_rank_time5() { loose_rank_time5Specified = false; }
    
    private int? _rank_d_value5;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rank_d_value5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value5
    {
      get { return _rank_d_value5 ?? default(int); }
      set { _rank_d_value5 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value5Specified
    {
      get { return _rank_d_value5 != null; }
      set { if (value == (_rank_d_value5 == null)) _rank_d_value5 = value ? this.rank_d_value5 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value5() { return rank_d_value5Specified; }
    public void Resetrank_d_value5() { rank_d_value5Specified = false; }
    
    private int? _loose_rank_time6;
    /// <summary>
    /// Field 11 is loose_rank_time6, the last time field. Adding a seventh pair would continue at
    /// 13 and 14.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"loose_rank_time6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loose_rank_time6
    {
      get { return _loose_rank_time6 ?? default(int); }
      set { _loose_rank_time6 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool loose_rank_time6Specified
    {
      get { return _loose_rank_time6 != null; }
      set { if (value == (_loose_rank_time6 == null)) _loose_rank_time6 = value ? this.loose_rank_time6 : (int?)null; }
    }
    private bool ShouldSerializeloose_rank_time6() { return loose_rank_time6Specified; }
    public void Resetloose_rank_time6() { loose_rank_time6Specified = false; }
    
    private int? _rank_d_value6;
    /// <summary>
    /// Field 12 is the highest field number this contract declares.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"rank_d_value6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank_d_value6
    {
      get { return _rank_d_value6 ?? default(int); }
      set { _rank_d_value6 = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool rank_d_value6Specified
    {
      get { return _rank_d_value6 != null; }
      set { if (value == (_rank_d_value6 == null)) _rank_d_value6 = value ? this.rank_d_value6 : (int?)null; }
    }
    private bool ShouldSerializerank_d_value6() { return rank_d_value6Specified; }
    /// <summary>
    /// The field becomes null, so field 12 is omitted and rank_d_value6 reads 0 again.
    /// </summary>
    public void Resetrank_d_value6() { rank_d_value6Specified = false; }

    private global::ProtoBuf.IExtension extensionObject;
	  /// <summary>
	  /// GRank keeps its own extension store, independent of the other message types.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A message with a single integer log_level field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GLog")]
  public class GLog : global::ProtoBuf.IExtensible
  {
    public GLog() {}
    
    private int? _log_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"log_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int log_level
    {
      // An absent level reads as 0, the same as an explicit level 0. Use log_levelSpecified to
      // tell them apart.
      get { return _log_level ?? default(int); }
      set { _log_level = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    public bool log_levelSpecified
    {
      get { return _log_level != null; }
      // The presence toggle follows the same rule as the other Specified setters. A change happens
      // only when the requested state differs from the current one.
      set { if (value == (_log_level == null)) _log_level = value ? this.log_level : (int?)null; }
    }
    private bool ShouldSerializelog_level() { return log_levelSpecified; }
    /// <summary>
    /// Reset makes log_level absent, so it is not serialized.
    /// </summary>
    public void Resetlog_level() { log_levelSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
	  /// <summary>
	  /// The extension store is created lazily only when requested with createIfMissing set,
	  /// otherwise it may be returned as null.
	  /// </summary>
	  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
}

/*
 * Wraps a repeated list of IUnit messages so a whole unit table can be sent or stored as a single
 * protobuf-net message.
 */
namespace obneto.game.model {
  
  /// <summary>兵种集合</summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IUnits")]
  public class IUnits : global::ProtoBuf.IExtensible {
    /// <summary>list</summary>
    private readonly global::System.Collections.Generic.List<global::obneto.game.model.IUnit> _list = new global::System.Collections.Generic.List<global::obneto.game.model.IUnit>();
    /// <summary>
    /// Get-only readonly list, never null; protobuf-net appends deserialized units to it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::obneto.game.model.IUnit> list {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

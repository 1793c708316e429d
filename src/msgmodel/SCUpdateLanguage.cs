/*
 * Response message carrying only a required result code in field 1 for protobuf-net, alongside the
 * fixed identifying constants of IProtoObject.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
  [ProtoContract(Name="SCUpdateLanguage")]
  [Serializable]
  public class SCUpdateLanguage : IExtensible, IProtoObject
  {
    private ResponseCode _code;
    private IExtension extensionObject;
    /// <summary>
    /// Shared Type value set when the class is initialised; p_type hands it back instead of
    /// evaluating typeof on each call.
    /// </summary>
    public static Type p_cacheType = typeof (SCUpdateLanguage);

    /// <summary>
    /// Written on every serialization, including when it holds the default value.
    /// </summary>
    [ProtoMember(1, IsRequired=true, Name="code", DataFormat=DataFormat.TwosComplement)]
    public ResponseCode code
    {
      get
      {
        return this._code;
      }
      set
      {
        this._code = value;
      }
    }

    public uint p_msgId
    {
      get
      {
        return 3809192590;
      }
    }

    public ProtoType p_protoType
    {
      get
      {
        return ProtoType.SC;
      }
    }

    public string p_typeName
    {
      get
      {
        return "SCUpdateLanguage";
      }
    }

    public System.Type p_type
    {
      get
      {
        return SCUpdateLanguage.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}

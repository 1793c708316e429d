/*
 * Message object with no data fields, so its protobuf-net payload is empty apart from any unknown
 * fields kept in the extension object; its meaning comes from its type and the constants its
 * IProtoObject members return.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
  [Serializable, ProtoContract(Name="CSReqShutDownSocket")]
  public class CSReqShutDownSocket : IExtensible, IProtoObject
  {
    private IExtension extensionObject;
    public static Type p_cacheType = typeof (CSReqShutDownSocket);

    public uint p_msgId
    {
      get
      {
        return 1546755959;
      }
    }

    public ProtoType p_protoType
    {
      get
      {
        return ProtoType.CS;
      }
    }

    public string p_typeName
    {
      get
      {
        return "CSReqShutDownSocket";
      }
    }

    public System.Type p_type
    {
      get
      {
        return CSReqShutDownSocket.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}

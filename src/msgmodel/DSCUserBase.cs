/*
 * Message object wrapping a single optional nested User record as field 1 for protobuf-net.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
  [ProtoContract(Name="DSCUserBase")]
  [Serializable]
  public class DSCUserBase : IExtensible, IProtoObject
  {
    private User _user;
    private IExtension extensionObject;
    public static Type p_cacheType = typeof (DSCUserBase);

    /// <summary>
    /// A null user counts as the default and is not written. After reading a message that lacks
    /// field 1, the property stays null, so consumers must check for null before using it.
    /// </summary>
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired=false, Name="user", DataFormat=DataFormat.Default)]
    public User user
    {
      get
      {
        return this._user;
      }
      set
      {
        this._user = value;
      }
    }

    public uint p_msgId
    {
      get
      {
        return 3426950921;
      }
    }

    public ProtoType p_protoType
    {
      get
      {
        return ProtoType.DSC;
      }
    }

    public string p_typeName
    {
      get
      {
        return "DSCUserBase";
      }
    }

    public System.Type p_type
    {
      get
      {
        return DSCUserBase.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}

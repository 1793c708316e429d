/*
 * Message object describing an operation on items: a required op kind and a required numeric type,
 * plus two repeated fields, a list of unsigned 64-bit uids and a list of byte arrays. protobuf-net
 * fills the read-only lists in place when reading. The op enum maps Update to 0 and Delet to 1 on
 * the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace msgmodel
{
  [ProtoContract(Name="DSCPItemArray")]
  [Serializable]
  public class DSCPItemArray : IExtensible, IProtoObject
  {
    /// <summary>
    /// Both lists are created once and never replaced, so callers add to them rather than assign
    /// them, and an empty list writes no entries.
    /// </summary>
    private readonly List<ulong> _opUids = new List<ulong>();
    private readonly List<byte[]> _values = new List<byte[]>();
    private DSCPItemArray.PItemOP _op;
    private uint _type;
    private IExtension extensionObject;
    public static Type p_cacheType = typeof (DSCPItemArray);

    [ProtoMember(1, IsRequired=true, Name="op", DataFormat=DataFormat.TwosComplement)]
    public DSCPItemArray.PItemOP op
    {
      get
      {
        return this._op;
      }
      set
      {
        this._op = value;
      }
    }

    [ProtoMember(2, IsRequired=true, Name="type", DataFormat=DataFormat.TwosComplement)]
    public uint type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    /// <summary>
    /// Not marked packed, so each uid goes out as its own field-3 entry.
    /// </summary>
    [ProtoMember(3, Name="opUids", DataFormat=DataFormat.TwosComplement)]
    public List<ulong> opUids
    {
      get
      {
        return this._opUids;
      }
    }

    [ProtoMember(4, Name="values", DataFormat=DataFormat.Default)]
    public List<byte[]> values
    {
      get
      {
        return this._values;
      }
    }

    public uint p_msgId
    {
      get
      {
        return 3322282050;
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
        return "DSCPItemArray";
      }
    }

    public System.Type p_type
    {
      get
      {
        return DSCPItemArray.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    [ProtoContract(Name="PItemOP")]
    public enum PItemOP
    {
      [ProtoEnum(Name="Update", Value=0)] Update,
      [ProtoEnum(Name="Delet", Value=1)] Delet,
    }
  }
}

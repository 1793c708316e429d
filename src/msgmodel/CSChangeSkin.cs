/*
 * Message object carrying two optional unsigned 64-bit identifiers, a player guid and a skin uid,
 * which protobuf-net writes as fields 1 and 2. Each field sits in a nullable backing field, so
 * that "not set" differs from zero. The plain property reads 0 when the field is unset, the
 * Specified property and the ShouldSerialize method report whether it is present, and Reset clears
 * it. The IProtoObject members return fixed identifying constants, and the extension object holds
 * fields not mapped here.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
  [Serializable, ProtoContract(Name="CSChangeSkin")]
  public class CSChangeSkin : IExtensible, IProtoObject
  {
    private ulong? _player_guid;
    private ulong? _skinUid;
    private IExtension extensionObject;
    /// <summary>
    /// Type captured once when the class is initialised; p_type returns this value.
    /// </summary>
    public static Type p_cacheType = typeof (CSChangeSkin);

    [ProtoMember(1, IsRequired=false, Name="player_guid", DataFormat=DataFormat.TwosComplement)]
    public ulong player_guid
    {
      get
      {
        ulong? playerGuid = this._player_guid;
        return !playerGuid.HasValue ? 0UL : playerGuid.Value;
      }
      set
      {
        this._player_guid = new ulong?(value);
      }
    }

    [Browsable(false)]
    public bool player_guidSpecified
    {
      get
      {
        return this._player_guid.HasValue;
      }
      set
      {
        // Turning presence on stores the getter's current value, which is 0 when the field was
        // unset. Turning it off drops the value. Setting the same state as before leaves the field
        // untouched.
        if (value != this._player_guid.HasValue)
          this._player_guid = value ? new ulong?(this.player_guid) : new ulong?();
      }
    }

    private bool ShouldSerializeplayer_guid()
    {
      return this.player_guidSpecified;
    }

    public void Resetplayer_guid()
    {
      this.player_guidSpecified = false;
    }

    [ProtoMember(2, IsRequired=false, Name="skinUid", DataFormat=DataFormat.TwosComplement)]
    public ulong skinUid
    {
      get
      {
        ulong? skinUid = this._skinUid;
        return !skinUid.HasValue ? 0UL : skinUid.Value;
      }
      set
      {
        this._skinUid = new ulong?(value);
      }
    }

    [Browsable(false)]
    public bool skinUidSpecified
    {
      get
      {
        return this._skinUid.HasValue;
      }
      set
      {
        if (value != this._skinUid.HasValue)
          this._skinUid = value ? new ulong?(this.skinUid) : new ulong?();
      }
    }

    private bool ShouldSerializeskinUid()
    {
      return this.skinUidSpecified;
    }

    public void ResetskinUid()
    {
      this.skinUidSpecified = false;
    }

    public uint p_msgId
    {
      get
      {
        return 3235881210;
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
        return "CSChangeSkin";
      }
    }

    public System.Type p_type
    {
      get
      {
        return CSChangeSkin.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}

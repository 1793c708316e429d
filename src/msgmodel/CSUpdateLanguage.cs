/*
 * Message object pairing an optional player guid (field 1) with a required language value (field
 * 2) for protobuf-net. The guid uses a nullable backing field with Specified, ShouldSerialize and
 * Reset members to track presence, and it reads 0 when unset. The language is a plain enum field
 * with no presence tracking.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
  [ProtoContract(Name="CSUpdateLanguage")]
  [Serializable]
  public class CSUpdateLanguage : IExtensible, IProtoObject
  {
    private ulong? _player_guid;
    private GMLanguageType _lang;
    private IExtension extensionObject;
    public static Type p_cacheType = typeof (CSUpdateLanguage);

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
        // Turning presence on without a prior value stores 0; turning it off discards the stored
        // guid.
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

    /// <summary>
    /// Because it is required, the language is written even when it equals the enum's default, and
    /// it has no presence flag or reset.
    /// </summary>
    [ProtoMember(2, IsRequired=true, Name="lang", DataFormat=DataFormat.TwosComplement)]
    public GMLanguageType lang
    {
      get
      {
        return this._lang;
      }
      set
      {
        this._lang = value;
      }
    }

    public uint p_msgId
    {
      get
      {
        return 1055021491;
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
        return "CSUpdateLanguage";
      }
    }

    public System.Type p_type
    {
      get
      {
        return CSUpdateLanguage.p_cacheType;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }
}

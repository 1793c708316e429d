/*
 * Nested record describing one skin, with four optional fields for protobuf-net: a uid, an item
 * id, a limit-time value and a status enum, numbered 1 to 4. Each is held in a nullable, so
 * presence is tracked apart from the value. The plain property reads a default when unset, the
 * Specified property and the ShouldSerialize method report presence, and Reset clears it. It
 * implements only IExtensible and has none of the message identity members.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace msgmodel
{
  [ProtoContract(Name="UnitSkin")]
  [Serializable]
  public class UnitSkin : IExtensible
  {
    private ulong? _uid;
    private int? _itemId;
    private int? _limitSkinDeadTime;
    private UnitSkin.SkinStat? _stat;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
    public ulong uid
    {
      get
      {
        ulong? uid = this._uid;
        return !uid.HasValue ? 0UL : uid.Value;
      }
      set
      {
        this._uid = new ulong?(value);
      }
    }

    [Browsable(false)]
    public bool uidSpecified
    {
      get
      {
        return this._uid.HasValue;
      }
      set
      {
        // For example, after uid = 7, setting uidSpecified = false clears it so uid reads 0.
        // Setting uidSpecified = true again then stores 0, not 7.
        if (value != this._uid.HasValue)
          this._uid = value ? new ulong?(this.uid) : new ulong?();
      }
    }

    /// <summary>
    /// protobuf-net calls this to decide whether to write field 1, so an unset uid is left out
    /// entirely.
    /// </summary>
    private bool ShouldSerializeuid()
    {
      return this.uidSpecified;
    }

    public void Resetuid()
    {
      this.uidSpecified = false;
    }

    [ProtoMember(2, IsRequired=false, Name="itemId", DataFormat=DataFormat.TwosComplement)]
    public int itemId
    {
      get
      {
        int? itemId = this._itemId;
        return !itemId.HasValue ? 0 : itemId.Value;
      }
      set
      {
        this._itemId = new int?(value);
      }
    }

    [Browsable(false)]
    public bool itemIdSpecified
    {
      get
      {
        return this._itemId.HasValue;
      }
      set
      {
        if (value != this._itemId.HasValue)
          this._itemId = value ? new int?(this.itemId) : new int?();
      }
    }

    private bool ShouldSerializeitemId()
    {
      return this.itemIdSpecified;
    }

    public void ResetitemId()
    {
      this.itemIdSpecified = false;
    }

    /// <summary>
    /// Encoded as a plain varint, so a negative value takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(3, IsRequired=false, Name="limitSkinDeadTime", DataFormat=DataFormat.TwosComplement)]
    public int limitSkinDeadTime
    {
      get
      {
        int? limitSkinDeadTime = this._limitSkinDeadTime;
        return !limitSkinDeadTime.HasValue ? 0 : limitSkinDeadTime.Value;
      }
      set
      {
        this._limitSkinDeadTime = new int?(value);
      }
    }

    [Browsable(false)]
    public bool limitSkinDeadTimeSpecified
    {
      get
      {
        return this._limitSkinDeadTime.HasValue;
      }
      set
      {
        if (value != this._limitSkinDeadTime.HasValue)
          this._limitSkinDeadTime = value ? new int?(this.limitSkinDeadTime) : new int?();
      }
    }

    private bool ShouldSerializelimitSkinDeadTime()
    {
      return this.limitSkinDeadTimeSpecified;
    }

    public void ResetlimitSkinDeadTime()
    {
      this.limitSkinDeadTimeSpecified = false;
    }

    /// <summary>
    /// An unset status reads as HadBuy, the same as an explicit HadBuy. Only statSpecified tells
    /// the two apart, and only a set value is written.
    /// </summary>
    [ProtoMember(4, IsRequired=false, Name="stat", DataFormat=DataFormat.TwosComplement)]
    public UnitSkin.SkinStat stat
    {
      get
      {
        UnitSkin.SkinStat? stat = this._stat;
        return !stat.HasValue ? UnitSkin.SkinStat.HadBuy : stat.Value;
      }
      set
      {
        this._stat = new UnitSkin.SkinStat?(value);
      }
    }

    [Browsable(false)]
    public bool statSpecified
    {
      get
      {
        return this._stat.HasValue;
      }
      set
      {
        // Turning presence on from unset stores HadBuy, the getter's fallback.
        if (value != this._stat.HasValue)
          this._stat = value ? new UnitSkin.SkinStat?(this.stat) : new UnitSkin.SkinStat?();
      }
    }

    private bool ShouldSerializestat()
    {
      return this.statSpecified;
    }

    public void Resetstat()
    {
      this.statSpecified = false;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wire values run from 0 to 4 in declaration order, and HadBuy being 0 matches the getter's
    /// fallback for an unset status.
    /// </summary>
    [ProtoContract(Name="SkinStat")]
    public enum SkinStat
    {
      [ProtoEnum(Name="HadBuy", Value=0)] HadBuy,
      [ProtoEnum(Name="NotBuy", Value=1)] NotBuy,
      [ProtoEnum(Name="CanUse", Value=2)] CanUse,
      [ProtoEnum(Name="CantUse", Value=3)] CantUse,
      [ProtoEnum(Name="CantBuy", Value=4)] CantBuy,
    }
  }
}

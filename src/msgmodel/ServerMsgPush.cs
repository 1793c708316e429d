/*
 * Defines protobuf-net message contracts, mostly for GM mail pushes, store box lists, player rank
 * changes, player rejection and chat bans. Each optional scalar keeps a nullable backing field.
 * Its getter falls back to a default, its `...Specified` flag reports presence,
 * `ShouldSerialize...` lets protobuf-net skip unset members, and `Reset...` clears them. Repeated
 * members are get-only lists created with the object, so they are never null. Every class keeps an
 * `IExtension` slot through `IExtensible`, and one class also exposes a fixed message id and type
 * through `IProtoObject`.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;



using ProtoBuf;



namespace msgmodel
{
  /// <summary>
  /// Mail push message. Every member is optional: the `type` and `target` values, the per-language
  /// texts in `mails`, the `rewards`, the send time, the id, the new-player flag and the ladder
  /// bounds are all carried through one optional field or list each.
  /// </summary>
  [Serializable, ProtoContract(Name="PushGMMail")]
  public class PushGMMail : IExtensible
  {
    /// <summary>
    /// Nested enum written on the wire as its integer `Value`. A missing `type` reads back as
    /// `All`, value 0.
    /// </summary>
    [ProtoContract(Name="GMMailType")]
    public enum GMMailType
    {
      [ProtoEnum(Name="All", Value=0)]
      All = 0,
      [ProtoEnum(Name="DeclareUid", Value=1)]
      DeclareUid = 1,
      [ProtoEnum(Name="DeclareName", Value=2)]
      DeclareName = 2,
    }

    /// <summary>
    /// A null here means "not present on the wire", which is a separate state from a stored value
    /// equal to the default. The same nullable pattern backs every optional scalar below.
    /// </summary>
    private GMMailType? _type;
    /// <summary>
    /// The readonly lists are created with the object and exposed without setters, so
    /// deserialization adds items to these instances. Callers fill them with Add rather than by
    /// assignment.
    /// </summary>
    private readonly List<GMLanguageType> _lang = new List<GMLanguageType>();
    private readonly List<GMMailtext> _mails = new List<GMMailtext>();
    private readonly List<Reward> _rewards = new List<Reward>();
    private string _target;
    private long? _sendTime;
    private long? _uid;
    private bool? _canPushedNewplayer;
    private int? _ladderStart;
    private int? _ladderEnd;
		/// <summary>
		/// Storage for the extension data handed out by `GetExtensionObject`; it stays null until
		/// something asks for it to be created.
		/// </summary>
		private IExtension extensionObject;
    [ProtoMember(1, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
    public PushGMMail.GMMailType type
    {
      // An unset value reads as `All`, so the getter alone cannot tell "absent" from "explicitly
      // All"; check `typeSpecified` for that.
      get { return this._type ?? PushGMMail.GMMailType.All; }
      set { this._type = value; }
    }

    [Browsable(false)]
    public bool typeSpecified
    {
      get { return null != this._type; }
      // The assignment runs only when the requested state differs from the current one. For
      // example, with `_type` null, setting true stores `this.type`, which is `All`. With a stored
      // value, setting false clears it to null. Setting true on an already set field leaves its
      // value alone.
      set{ if (value == (null == this._type)) this._type = value ? this.type : (PushGMMail.GMMailType?)null; }
    }

    /// <summary>
    /// protobuf-net finds this private method by its `ShouldSerialize` + member name convention and
    /// writes field 1 only when it returns true.
    /// </summary>
    private bool ShouldSerializetype()
    {
      return this.typeSpecified;
    }

    /// <summary>
    /// Marks the field absent, so it is omitted on the next serialization and reads back as `All`.
    /// </summary>
    public void Resettype()
    {
      this.typeSpecified = false;
    }

    /// <summary>
    /// `lang` has no `IsPacked` setting, so each element is written as its own field-2 entry,
    /// encoded as a varint. An empty list writes nothing.
    /// </summary>
    [ProtoMember(2, Name="lang", DataFormat=DataFormat.TwosComplement)]
    public List<GMLanguageType> lang
    {
      get { return this._lang; }
    }

    [ProtoMember(3, Name="mails", DataFormat=DataFormat.Default)]
    public List<GMMailtext> mails
    {
      get { return this._mails; }
    }

    [ProtoMember(4, Name="rewards", DataFormat=DataFormat.Default)]
    public List<Reward> rewards
    {
      get { return this._rewards; }
    }

    [ProtoMember(5, IsRequired=false, Name="target", DataFormat=DataFormat.Default)]
    public string target
    {
      // A null backing field reads as an empty string. Assigning null through the setter makes the
      // field absent again, while assigning "" keeps it present and serializes an empty string.
      get { return this._target ?? ""; }
      set { this._target = value; }
    }

    [Browsable(false)]
    public bool targetSpecified
    {
      get { return null != this._target; }
      // Turning the flag on while the field is null stores "" through the getter. Turning it off
      // drops whatever text was there.
      set{ if (value == (null == this._target)) this._target = value ? this.target : null; }
    }

    private bool ShouldSerializetarget()
    {
      return this.targetSpecified;
    }

    public void Resettarget()
    {
      this.targetSpecified = false;
    }

    [ProtoMember(6, IsRequired=false, Name="sendTime", DataFormat=DataFormat.TwosComplement)]
    public long sendTime
    {
      // Absent reads as 0. The value is a plain signed varint, so a negative time takes ten bytes
      // on the wire.
      get { return this._sendTime ?? default(long); }
      set { this._sendTime = value; }
    }

    [Browsable(false)]
    public bool sendTimeSpecified
    {
      get { return null != this._sendTime; }
      set{ if (value == (null == this._sendTime)) this._sendTime = value ? this.sendTime : (long?)null; }
    }

    private bool ShouldSerializesendTime()
    {
      return this.sendTimeSpecified;
    }

    public void ResetsendTime()
    {
      this.sendTimeSpecified = false;
    }

    /// <summary>
    /// Named `uid` like the single required field of `RemoveGMMail`, but optional here: an unset
    /// value reads as 0 and is left out of the output.
    /// </summary>
    [ProtoMember(7, IsRequired=false, Name="uid", DataFormat=DataFormat.TwosComplement)]
    public long uid
    {
      get { return this._uid ?? default(long); }
      set { this._uid = value; }
    }

    [Browsable(false)]
    public bool uidSpecified
    {
      get { return null != this._uid; }
      set{ if (value == (null == this._uid)) this._uid = value ? this.uid : (long?)null; }
    }

    private bool ShouldSerializeuid()
    {
      return this.uidSpecified;
    }

    public void Resetuid()
    {
      this.uidSpecified = false;
    }

    [ProtoMember(8, IsRequired=false, Name="canPushedNewplayer", DataFormat=DataFormat.Default)]
    public bool canPushedNewplayer
    {
      // Absent reads as false. Set `canPushedNewplayerSpecified` or assign a value explicitly to
      // send a false value.
      get { return this._canPushedNewplayer ?? default(bool); }
      set { this._canPushedNewplayer = value; }
    }

    [Browsable(false)]
    public bool canPushedNewplayerSpecified
    {
      get { return null != this._canPushedNewplayer; }
      set{ if (value == (null == this._canPushedNewplayer)) this._canPushedNewplayer = value ? this.canPushedNewplayer : (bool?)null; }
    }

    private bool ShouldSerializecanPushedNewplayer()
    {
      return this.canPushedNewplayerSpecified;
    }

    public void ResetcanPushedNewplayer()
    {
      this.canPushedNewplayerSpecified = false;
    }

    /// <summary>
    /// Nothing here checks that `ladderStart` is at most `ladderEnd` or that either is
    /// non-negative. Any int pair is serialized as given.
    /// </summary>
    [ProtoMember(9, IsRequired=false, Name="ladderStart", DataFormat=DataFormat.TwosComplement)]
    public int ladderStart
    {
      get { return this._ladderStart ?? default(int); }
      set { this._ladderStart = value; }
    }

    [Browsable(false)]
    public bool ladderStartSpecified
    {
      get { return null != this._ladderStart; }
      set{ if (value == (null == this._ladderStart)) this._ladderStart = value ? this.ladderStart : (int?)null; }
    }

    private bool ShouldSerializeladderStart()
    {
      return this.ladderStartSpecified;
    }

    public void ResetladderStart()
    {
      this.ladderStartSpecified = false;
    }

    [ProtoMember(10, IsRequired=false, Name="ladderEnd", DataFormat=DataFormat.TwosComplement)]
    public int ladderEnd
    {
      get { return this._ladderEnd ?? default(int); }
      set { this._ladderEnd = value; }
    }

    [Browsable(false)]
    public bool ladderEndSpecified
    {
      get { return null != this._ladderEnd; }
      set{ if (value == (null == this._ladderEnd)) this._ladderEnd = value ? this.ladderEnd : (int?)null; }
    }

    private bool ShouldSerializeladderEnd()
    {
      return this.ladderEndSpecified;
    }

    public void ResetladderEnd()
    {
      this.ladderEndSpecified = false;
    }

    /// <summary>
    /// Explicit `IExtensible` implementation. The shared `Extensible` helper creates the slot only
    /// when `createIfMissing` is true and otherwise returns the current, possibly null, field.
    /// protobuf-net keeps fields without a `ProtoMember` mapping there and writes them back out.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
  }

	/// <summary>
	/// Wraps one repeated string field of box ids. An empty list serializes to an empty body.
	/// </summary>
	[Serializable, ProtoContract(Name = "GStoreBoxes")]
	public class GStoreBoxes : IExtensible
	{

		private readonly List<string> _boxListIds = new List<string>();
		private IExtension extensionObject;
		/// <summary>
		/// Strings are written in the default length-prefixed form, one field-1 entry per id in
		/// list order.
		/// </summary>
		[ProtoMember(1, Name = "boxListIds", DataFormat = DataFormat.Default)]
		public List<string> boxListIds
		{
			get { return this._boxListIds; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Carries only the id of the mail to remove.
	/// </summary>
	[Serializable, ProtoContract(Name="RemoveGMMail")]
	public class RemoveGMMail : IExtensible
	{

		/// <summary>
		/// A plain `long` with no Specified or ShouldSerialize pair, and marked `IsRequired=true`,
		/// so field 1 is written even when the value is 0.
		/// </summary>
		private long _uid;
		private IExtension extensionObject;
		[ProtoMember(1, IsRequired=true, Name="uid", DataFormat=DataFormat.TwosComplement)]
		public long uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// The only class here that also implements `IProtoObject`, which adds a constant message id, a
	/// `ProtoType.DSC` category and a type name for code that dispatches on `IProtoObject` members.
	/// </summary>
	[Serializable, ProtoContract(Name = "DSCGClientParameter")]
	public class DSCGClientParameter : IExtensible, IProtoObject
	{

		private int? _sendType;
		/// <summary>
		/// Nested message reference. A null value is not written, and it stays null after
		/// deserialization when field 2 is absent.
		/// </summary>
		private GClientParameter _client=null;

		[ProtoMember(1, IsRequired = false, Name = "sendType", DataFormat = DataFormat.TwosComplement)]
		public int sendType
		{
			get { return this._sendType ?? default(int); }
			set { this._sendType = value; }
		}

		[Browsable(false)]
		public bool sendTypeSpecified
		{
			get { return null != this._sendType; }
			// Same presence toggle as the other optional scalars: setting true on an unset field
			// stores 0, and setting false clears it.
			set { if (value == (null == this._sendType)) this._sendType = value ? this.sendType : (int?)null; }
		}

		private bool ShouldSerializesendType()
		{
			return this.sendTypeSpecified;
		}

		public void ResetsendType()
		{
			this.sendTypeSpecified = false;
		}

		/// <summary>
		/// `DefaultValue(null)` tells protobuf-net that null is the default, so a null `client` is
		/// skipped on output.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "client", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public GClientParameter client
		{
			get { return this._client; }
			set { this._client = value; }
		}

		IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Caches the `Type` once per class so `p_type` hands back the same object without calling
		/// `typeof` each time. The field is public and writable, so whatever is assigned here
		/// becomes what `p_type` returns.
		/// </summary>
		public static System.Type p_cacheType = typeof(DSCGClientParameter);

		#region IProtoObject 成员

		/// <summary>
		/// A fixed id for this message type. Changing it changes the value that `IProtoObject`
		/// consumers see for every instance.
		/// </summary>
		public uint p_msgId
		{
			get { return 434968636u; }
		}

		public ProtoType p_protoType
		{
			get { return ProtoType.DSC; }
		}

		public string p_typeName
		{
			// The string matches the class name and the `ProtoContract` name.
			get { return "DSCGClientParameter"; }
		}

		public Type p_type
		{
			get { return p_cacheType; }
		}

		#endregion

	}

	/// <summary>
	/// Holds only an optional nested `GClientParameter` in field 1, with no send type and no
	/// `IProtoObject` members.
	/// </summary>
	[Serializable, ProtoContract(Name="TOGSClientParameter")]
  public class TOGSClientParameter : IExtensible
  {

    private GClientParameter _client=null;

    [ProtoMember(1, IsRequired=false, Name="client", DataFormat=DataFormat.Default)]
    [DefaultValue(null)]
    public GClientParameter client
    {
      get { return this._client; }
      set { this._client = value; }
    }

		private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

	/// <summary>
	/// Holds an optional nested `GStoreBoxes` as field 1. A null `box` is omitted, and the id list
	/// travels inside the nested message.
	/// </summary>
	[Serializable, ProtoContract(Name="TOGSStoreBoxes")]
  public class TOGSStoreBoxes : IExtensible
  {

    private GStoreBoxes _box=null;
		[ProtoMember(1, IsRequired=false, Name="box", DataFormat=DataFormat.Default)]
    [DefaultValue(null)]
    public GStoreBoxes box
    {
      get { return this._box; }
      set { this._box = value; }
    }

		private IExtension extensionObject;



    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

	/// <summary>
	/// Score update for one player. All five members are optional and use the nullable presence
	/// pattern, so a sender can send only the scores that changed.
	/// </summary>
	[Serializable, ProtoContract(Name="GChangePlayerRankData")]
  public class GChangePlayerRankData : IExtensible
  {

    /// <summary>
    /// Backing fields map to wire fields 1 to 5 in declaration order. An unset score reads as 0 and
    /// a missing name reads as "".
    /// </summary>
    private string _player_name;
    private int? _daily_score;
    private int? _acc_score;
    private int? _chicken_score;
    private int? _eat_chicken_times;

    [ProtoMember(1, IsRequired=false, Name="player_name", DataFormat=DataFormat.Default)]
    public string player_name
    {
      get { return this._player_name ?? ""; }
      set { this._player_name = value; }
    }

    [Browsable(false)]
    public bool player_nameSpecified
    {
      get { return null != this._player_name; }
      // Enabling the flag on an unset name stores an empty string, so an empty `player_name` is
      // then sent.
      set{ if (value == (null == this._player_name)) this._player_name = value ? this.player_name : null; }
    }

    private bool ShouldSerializeplayer_name()
    {
      return this.player_nameSpecified;
    }

    public void Resetplayer_name()
    {
      this.player_nameSpecified = false;
    }

    [ProtoMember(2, IsRequired=false, Name="daily_score", DataFormat=DataFormat.TwosComplement)]
    public int daily_score
    {
      // Signed varint encoding: negative scores are accepted but cost ten bytes each.
      get { return this._daily_score ?? default(int); }
      set { this._daily_score = value; }
    }

    [Browsable(false)]
    public bool daily_scoreSpecified
    {
      get { return null != this._daily_score; }
      set{ if (value == (null == this._daily_score)) this._daily_score = value ? this.daily_score : (int?)null; }
    }

    private bool ShouldSerializedaily_score()
    {
      return this.daily_scoreSpecified;
    }

    public void Resetdaily_score()
    {
      this.daily_scoreSpecified = false;
    }

    [ProtoMember(3, IsRequired=false, Name="acc_score", DataFormat=DataFormat.TwosComplement)]
    public int acc_score
    {
      get { return this._acc_score ?? default(int); }
      set { this._acc_score = value; }
    }

    [Browsable(false)]
    public bool acc_scoreSpecified
    {
      get { return null != this._acc_score; }
      set{ if (value == (null == this._acc_score)) this._acc_score = value ? this.acc_score : (int?)null; }
    }

    private bool ShouldSerializeacc_score()
    {
      return this.acc_scoreSpecified;
    }

    public void Resetacc_score()
    {
      this.acc_scoreSpecified = false;
    }

    [ProtoMember(4, IsRequired=false, Name="chicken_score", DataFormat=DataFormat.TwosComplement)]
    public int chicken_score
    {
      get { return this._chicken_score ?? default(int); }
      set { this._chicken_score = value; }
    }

    [Browsable(false)]
    public bool chicken_scoreSpecified
    {
      get { return null != this._chicken_score; }
      set{ if (value == (null == this._chicken_score)) this._chicken_score = value ? this.chicken_score : (int?)null; }
    }

    private bool ShouldSerializechicken_score()
    {
      return this.chicken_scoreSpecified;
    }

    public void Resetchicken_score()
    {
      this.chicken_scoreSpecified = false;
    }

    [ProtoMember(5, IsRequired=false, Name="eat_chicken_times", DataFormat=DataFormat.TwosComplement)]
    public int eat_chicken_times
    {
      get { return this._eat_chicken_times ?? default(int); }
      set { this._eat_chicken_times = value; }
    }

    [Browsable(false)]
    public bool eat_chicken_timesSpecified
    {
      get { return null != this._eat_chicken_times; }
      set{ if (value == (null == this._eat_chicken_times)) this._eat_chicken_times = value ? this.eat_chicken_times : (int?)null; }
    }

    private bool ShouldSerializeeat_chicken_times()
    {
      return this.eat_chicken_timesSpecified;
    }

    public void Reseteat_chicken_times()
    {
      this.eat_chicken_timesSpecified = false;
    }

		private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

	/// <summary>
	/// One rejection record with an optional player guid, an optional name, an optional end time as
	/// an int and an optional reason. It is sent alone inside `GmRejectPlayer` and as list items in
	/// `SGmRejectList`.
	/// </summary>
	[Serializable, ProtoContract(Name="PlayerRejectData")]
  public class PlayerRejectData : IExtensible
  {
    /// <summary>
    /// Nested enum. An absent reason reads as `None`, value 0.
    /// </summary>
    [ProtoContract(Name="ReasonType")]
    public enum ReasonType
    {
      
      [ProtoEnum(Name="None", Value=0)]
      None = 0,
      
      [ProtoEnum(Name="Cheat", Value=1)]
      Cheat = 1
    }

    /// <summary>
    /// Unlike `PushGMMail`, the extension field here is declared with the data fields. The position
    /// has no effect on the wire format.
    /// </summary>
    private ulong? _player_guid;
    private string _player_name;
    private int? _end_time;
    private PlayerRejectData.ReasonType? _reason;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired=false, Name="player_guid", DataFormat=DataFormat.TwosComplement)]
    public ulong player_guid
    {
      // An unsigned 64-bit varint, and an absent guid reads as 0. Check `player_guidSpecified` to
      // tell an absent guid from a zero guid.
      get { return this._player_guid ?? default(ulong); }
      set { this._player_guid = value; }
    }

    [Browsable(false)]
    public bool player_guidSpecified
    {
      get { return null != this._player_guid; }
      set{ if (value == (null == this._player_guid)) this._player_guid = value ? this.player_guid : (ulong?)null; }
    }

    private bool ShouldSerializeplayer_guid()
    {
      return this.player_guidSpecified;
    }

    public void Resetplayer_guid()
    {
      this.player_guidSpecified = false;
    }

    [ProtoMember(2, IsRequired=false, Name="player_name", DataFormat=DataFormat.Default)]
    public string player_name
    {
      get { return this._player_name ?? ""; }
      set { this._player_name = value; }
    }

    [Browsable(false)]
    public bool player_nameSpecified
    {
      get { return null != this._player_name; }
      set{ if (value == (null == this._player_name)) this._player_name = value ? this.player_name : null; }
    }

    private bool ShouldSerializeplayer_name()
    {
      return this.player_nameSpecified;
    }

    public void Resetplayer_name()
    {
      this.player_nameSpecified = false;
    }

    [ProtoMember(3, IsRequired=false, Name="end_time", DataFormat=DataFormat.TwosComplement)]
    public int end_time
    {
      // Stored as a signed int with no unit or range check here, and an unset value reads as 0.
      get { return this._end_time ?? default(int); }
      set { this._end_time = value; }
    }

    [Browsable(false)]
    public bool end_timeSpecified
    {
      get { return null != this._end_time; }
      set{ if (value == (null == this._end_time)) this._end_time = value ? this.end_time : (int?)null; }
    }

    private bool ShouldSerializeend_time()
    {
      return this.end_timeSpecified;
    }

    public void Resetend_time()
    {
      this.end_timeSpecified = false;
    }

    [ProtoMember(4, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement)]
    public PlayerRejectData.ReasonType reason
    {
      // Absent reads as `None`. A value outside the enum can still be assigned, since the setter
      // performs no validation.
      get { return this._reason ?? PlayerRejectData.ReasonType.None; }
      set { this._reason = value; }
    }

    [Browsable(false)]
    public bool reasonSpecified
    {
      get { return null != this._reason; }
      set{ if (value == (null == this._reason)) this._reason = value ? this.reason : (PlayerRejectData.ReasonType?)null; }
    }

    private bool ShouldSerializereason()
    {
      return this.reasonSpecified;
    }

    public void Resetreason()
    {
      this.reasonSpecified = false;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

	/// <summary>
	/// Wraps a single optional `PlayerRejectData`. A null `reject_data` produces an empty message
	/// body.
	/// </summary>
	[Serializable, ProtoContract(Name = "GmRejectPlayer")]
	public class GmRejectPlayer : IExtensible
	{

		private PlayerRejectData _reject_data=null;

		[ProtoMember(1, IsRequired = false, Name = "reject_data", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public PlayerRejectData reject_data
		{
			get { return this._reject_data; }
			set { this._reject_data = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// A message with no data fields. Its serialized form holds nothing beyond any extension data
	/// it carries, so the message type alone conveys the request.
	/// </summary>
	[Serializable, ProtoContract(Name = "GmSearchRejectList")]
	public class GmSearchRejectList : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// List of rejection records in field 1.
	/// </summary>
	[Serializable, ProtoContract(Name = "SGmRejectList")]
	public class SGmRejectList : IExtensible
	{

		/// <summary>
		/// As with the other repeated members, this list always exists. Deserialization appends one
		/// `PlayerRejectData` per field-1 entry in wire order.
		/// </summary>
		private readonly List<PlayerRejectData> _reject_list = new List<PlayerRejectData>();

		[ProtoMember(1, Name = "reject_list", DataFormat = DataFormat.Default)]
		public List<PlayerRejectData> reject_list
		{
			get { return this._reject_list; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Chat ban record with the same field layout as `PlayerRejectData`: guid, name, an int
	/// duration, and a reason from its own enum.
	/// </summary>
	[Serializable, ProtoContract(Name="GMForbidChat")]
  public class GMForbidChat : IExtensible
  {
		/// <summary>
		/// This `ReasonType` is a separate nested type from `PlayerRejectData.ReasonType`. Values 0
		/// and 1 do not carry the same names in the two enums, so the two should not be cast
		/// between.
		/// </summary>
		[ProtoContract(Name="ReasonType")]
    public enum ReasonType
    {
      
      [ProtoEnum(Name="None", Value=0)]
      None = 0,
      
      [ProtoEnum(Name="Adv", Value=1)]
      Adv = 1,
      
      [ProtoEnum(Name="Uncivilized", Value=2)]
      Uncivilized = 2
    }

    /// <summary>
    /// Same nullable presence pattern as above. An unset guid reads as 0, an unset name as "", an
    /// unset time as 0 and an unset reason as `None`.
    /// </summary>
    private ulong? _player_guid;
    private string _player_name;
    private int? _forbid_time;
    private GMForbidChat.ReasonType? _reason;

    [ProtoMember(1, IsRequired=false, Name="player_guid", DataFormat=DataFormat.TwosComplement)]
    public ulong player_guid
    {
      get { return this._player_guid ?? default(ulong); }
      set { this._player_guid = value; }
    }

    [Browsable(false)]
    public bool player_guidSpecified
    {
      get { return null != this._player_guid; }
      set{ if (value == (null == this._player_guid)) this._player_guid = value ? this.player_guid : (ulong?)null; }
    }

    private bool ShouldSerializeplayer_guid()
    {
      return this.player_guidSpecified;
    }

    public void Resetplayer_guid()
    {
      this.player_guidSpecified = false;
    }

    [ProtoMember(2, IsRequired=false, Name="player_name", DataFormat=DataFormat.Default)]
    public string player_name
    {
      get { return this._player_name ?? ""; }
      set { this._player_name = value; }
    }

    [Browsable(false)]
    public bool player_nameSpecified
    {
      get { return null != this._player_name; }
      set{ if (value == (null == this._player_name)) this._player_name = value ? this.player_name : null; }
    }

    private bool ShouldSerializeplayer_name()
    {
      return this.player_nameSpecified;
    }

    public void Resetplayer_name()
    {
      this.player_nameSpecified = false;
    }

    [ProtoMember(3, IsRequired=false, Name="forbid_time", DataFormat=DataFormat.TwosComplement)]
    public int forbid_time
    {
      // There is no unit or bound check on `forbid_time`, and an unset value reads as 0. Use
      // `forbid_timeSpecified` to tell an absent value from a sent 0.
      get { return this._forbid_time ?? default(int); }
      set { this._forbid_time = value; }
    }

    [Browsable(false)]
    public bool forbid_timeSpecified
    {
      get { return null != this._forbid_time; }
      set{ if (value == (null == this._forbid_time)) this._forbid_time = value ? this.forbid_time : (int?)null; }
    }

    private bool ShouldSerializeforbid_time()
    {
      return this.forbid_timeSpecified;
    }

    public void Resetforbid_time()
    {
      this.forbid_timeSpecified = false;
    }

    [ProtoMember(4, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement)]
    public GMForbidChat.ReasonType reason
    {
      // Absent reads as `None`. Set `reasonSpecified` or assign a value explicitly to send `None`
      // as an explicit field 4.
      get { return this._reason ?? GMForbidChat.ReasonType.None; }
      set { this._reason = value; }
    }

    [Browsable(false)]
    public bool reasonSpecified
    {
      get { return null != this._reason; }
      set{ if (value == (null == this._reason)) this._reason = value ? this.reason : (GMForbidChat.ReasonType?)null; }
    }

    private bool ShouldSerializereason()
    {
      return this.reasonSpecified;
    }

    public void Resetreason()
    {
      this.reasonSpecified = false;
    }

    private IExtension extensionObject;

    /// <summary>
    /// Same lazy extension slot as the other messages, and it is created only on a request with
    /// `createIfMissing` true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

}

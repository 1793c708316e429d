/*
 * Client-to-server request naming a player and a day index for picking up a seven-day gift, read
 * and written by protobuf-net through its contract attributes. Both fields are optional: each
 * lives in a nullable field, so it goes on the wire only after being assigned or flagged as
 * specified, and reading an unset field gives 0. The p_ members implement IProtoObject with a
 * fixed id, the CS kind, the type name and a cached Type.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPickUpDay7Gifts")]
	public class CSPickUpDay7Gifts : global::ProtoBuf.IExtensible
	, global::ProtoBuf.IProtoObject
	{
		private ulong? _player_guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_guid
		{
			get { return _player_guid ?? default(ulong); }
			set { _player_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool player_guidSpecified
		{
			get { return _player_guid != null; }
			// Acts only when the flag changes: setting true on an unset id stores 0, and setting
			// false on a set id clears it so ShouldSerializeplayer_guid skips field 1; setting the
			// flag to its current state keeps the stored value.
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private int? _day_index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"day_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int day_index
		{
			get { return _day_index ?? default(int); }
			set { _day_index = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool day_indexSpecified
		{
			get { return _day_index != null; }
			set { if (value == (_day_index == null)) _day_index = value ? this.day_index : (int?)null; }
		}
		private bool ShouldSerializeday_index() { return day_indexSpecified; }
		public void Resetday_index() { day_indexSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		public uint p_msgId { get { return 1046931011; } }
		public global::ProtoBuf.ProtoType p_protoType { get {return ProtoType.CS;} }
		public string p_typeName { get { return "CSPickUpDay7Gifts";} }
		public System.Type p_type { get {return p_cacheType;} }
		public static System.Type p_cacheType = typeof(CSPickUpDay7Gifts);
		#endregion
	}

}

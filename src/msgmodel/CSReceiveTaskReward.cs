/*
 * Client-to-server request to claim the reward of the task given by taskUid, with an optional
 * player id, serialized by protobuf-net. Its fields, numbers and formats are the same as
 * CSReceiveDailyTaskReward; it differs only in its name and p_msgId.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSReceiveTaskReward")]
	public class CSReceiveTaskReward : global::ProtoBuf.IExtensible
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
			// Setting true on an unset id stores 0; setting false drops the value so
			// ShouldSerializeplayer_guid leaves field 1 out.
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		/// <summary>
		/// Required field 2 with no presence flag: it is written on every send, even when left at
		/// 0.
		/// </summary>
		private ulong _taskUid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"taskUid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong taskUid
		{
			get { return _taskUid; }
			set { _taskUid = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		public uint p_msgId { get { return 392042075; } }
		public global::ProtoBuf.ProtoType p_protoType { get {return ProtoType.CS;} }
		public string p_typeName { get { return "CSReceiveTaskReward";} }
		public System.Type p_type { get {return p_cacheType;} }
		public static System.Type p_cacheType = typeof(CSReceiveTaskReward);
		#endregion
	}

}

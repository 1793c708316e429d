/*
 * Client-to-server request to unlock a box, carrying the player id and the box id as required
 * ulong fields, so protobuf-net writes both on every send and a field left unassigned goes out as
 * 0. Unlike the other requests it has no Specified flags or nullable backing; p_msgId, p_protoType
 * and p_type identify it as a CS message.
 */
using System;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSUnLockBox")]
	public class CSUnLockBox : global::ProtoBuf.IExtensible
	, global::ProtoBuf.IProtoObject
	{
		private ulong _player_guid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong player_guid
		{
			get { return _player_guid; }
			set { _player_guid = value; }
		}
		private ulong _box_guid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"box_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong box_guid
		{
			get { return _box_guid; }
			set { _box_guid = value; }
		}
		/// <summary>
		/// Created lazily to hold fields that were read but are not mapped here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		public uint p_msgId { get { return 4150420944; } }
		public global::ProtoBuf.ProtoType p_protoType { get {return ProtoType.CS;} }
		public string p_typeName { get { return "CSUnLockBox";} }
		public System.Type p_type { get {return p_cacheType;} }
		public static System.Type p_cacheType = typeof(CSUnLockBox);
		#endregion
	}

}

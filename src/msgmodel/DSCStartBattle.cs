/*
 * Defines a protobuf message with six optional fields: room id, uid, room time, random seed, scene
 * id and room guid. Every field has a nullable backing store, a getter that returns 0 when unset,
 * a Specified flag and a ShouldSerialize hook, so only assigned fields go on the wire. Apart from
 * the fixed message id and DSC proto type, the class holds no logic beyond storing these values.
 */
using obneto.game.tcp;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace msgmodel
{	
	[Serializable]
	[ProtoContract(Name=@"DSCStartBattle")]
	public class DSCStartBattle : global::ProtoBuf.IExtensible, IProtoObject
	{		
		/// <summary>
		/// Room ids are unsigned 32-bit values, which the TwosComplement format writes as plain
		/// varints.
		/// </summary>
		private uint? _roomId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint roomId
		{
			get { return _roomId ?? default(uint); }
			set { _roomId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomIdSpecified
		{
			get { return _roomId != null; }
			set { if (value == (_roomId == null)) _roomId = value ? roomId : (uint?)null; }
		}
		private bool ShouldSerializeroomId() { return roomIdSpecified; }
		public void ResetroomId() { roomIdSpecified = false; }
		
		private int? _uid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid ?? default(int); }
			set { _uid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool uidSpecified
		{
			get { return _uid != null; }
			// Setting true while unset stores 0, and setting the flag to its current state does
			// nothing.
			set { if (value == (_uid == null)) _uid = value ? uid : (int?)null; }
		}
		private bool ShouldSerializeuid() { return uidSpecified; }
		public void Resetuid() { uidSpecified = false; }
		
		/// <summary>
		/// 房间存活时间
		/// </summary>
		
		private int? _roomTime;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roomTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int roomTime
		{
			get { return _roomTime ?? default(int); }
			set { _roomTime = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool roomTimeSpecified
		{
			get { return _roomTime != null; }
			set { if (value == (_roomTime == null)) _roomTime = value ? roomTime : (int?)null; }
		}
		private bool ShouldSerializeroomTime() { return roomTimeSpecified; }
		public void ResetroomTime() { roomTimeSpecified = false; }
		
		/// <summary>
		/// 添加一个随机种子
		/// </summary>
		
		private uint? _randomSeed;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"randomSeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint randomSeed
		{
			get { return _randomSeed ?? default(uint); }
			set { _randomSeed = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool randomSeedSpecified
		{
			get { return _randomSeed != null; }
			set { if (value == (_randomSeed == null)) _randomSeed = value ? randomSeed : (uint?)null; }
		}
		private bool ShouldSerializerandomSeed() { return randomSeedSpecified; }
		public void ResetrandomSeed() { randomSeedSpecified = false; }
		
		/// <summary>
		/// 添加一个地图id
		/// </summary>
		
		private int? _scene_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int scene_id
		{
			get { return _scene_id ?? default(int); }
			set { _scene_id = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool scene_idSpecified
		{
			get { return _scene_id != null; }
			set { if (value == (_scene_id == null)) _scene_id = value ? scene_id : (int?)null; }
		}
		private bool ShouldSerializescene_id() { return scene_idSpecified; }
		public void Resetscene_id() { scene_idSpecified = false; }
		
		/// <summary>
		/// Held as a 64-bit value separate from the 32-bit roomId. Both fields are optional and can
		/// be set independently.
		/// </summary>
		private ulong? _room_guid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"room_guid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong room_guid
		{
			get { return _room_guid ?? default(ulong); }
			set { _room_guid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool room_guidSpecified
		{
			get { return _room_guid != null; }
			// Example: room_guidSpecified = false on a guid of 42 sets the field to null. After
			// that, room_guid reads 0 and the field is skipped when serializing.
			set { if (value == (_room_guid == null)) _room_guid = value ? room_guid : (ulong?)null; }
		}
		private bool ShouldSerializeroom_guid() { return room_guidSpecified; }
		public void Resetroom_guid() { room_guidSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Lets protobuf-net keep fields that it reads but this class does not declare.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		#region Implementation of IProtoObject
		public uint p_msgId{get{return 2001730047;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.DSC; } }
		public string p_typeName { get { return "DSCStartBattle"; } }
		public static Type p_cacheType = typeof(DSCStartBattle);
		public Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}

/*
 * Defines a protobuf message holding one optional player_guid, and reports the DSC proto type and
 * its own fixed message id through IProtoObject. The guid is nullable, so its presence is tracked
 * apart from its value, and an unset guid is left out of the encoded bytes.
 */
using obneto.game.model;
using obneto.game.tcp;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace msgmodel
{	
	[Serializable]
	[ProtoContract(Name=@"DSCCancelMatch")]
	public class DSCCancelMatch : global::ProtoBuf.IExtensible, IProtoObject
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
			set { if (value == (_player_guid == null)) _player_guid = value ? player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Gives protobuf-net a holder for unknown fields. With createIfMissing false, it returns
		/// null while nothing has been stored.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		#region Implementation of IProtoObject
		public uint p_msgId{get{return 717744950;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.DSC; } }
		public string p_typeName { get { return "DSCCancelMatch"; } }
		public static Type p_cacheType = typeof(DSCCancelMatch);
		public Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}

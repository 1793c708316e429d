/*
 * Request to create a team, carrying an optional player guid and version plus constant message
 * identity values. Each field is nullable underneath, the getters return 0 when a field is absent,
 * and the ShouldSerialize methods keep absent fields off the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msgmodel
{
	[global::System.Serializable,
	 global::ProtoBuf.ProtoContract(Name = @"CSCreateTeam")]
	public class CSCreateTeam : IExtensible, IProtoObject
	{
						
		public static Type p_cacheType = typeof(CSCreateTeam);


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
			// Setting true on an absent guid stores 0 explicitly, so field 1 is then written as 0;
			// setting false clears it.
			set { if (value == (_player_guid == null)) _player_guid = value ? this.player_guid : (ulong?)null; }
		}
		private bool ShouldSerializeplayer_guid() { return player_guidSpecified; }
		public void Resetplayer_guid() { player_guidSpecified = false; }

		private int? _version;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int version
		{
			// A request without a version reads as 0, which can only be told apart from an
			// explicit 0 through versionSpecified.
			get { return _version ?? default(int); }
			set { _version = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool versionSpecified
		{
			get { return _version != null; }
			set { if (value == (_version == null)) _version = value ? this.version : (int?)null; }
		}
		private bool ShouldSerializeversion() { return versionSpecified; }
		public void Resetversion() { versionSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		/// <summary>
		/// This value is constant per class, unlike the fields, so it is the same for every
		/// instance.
		/// </summary>
		public uint p_msgId { get { return 2188494209; } }
		public ProtoType p_protoType { get { return ProtoType.CS;} }
		public string p_typeName {get {return "CSCreateTeam";}}	
		public Type p_type {get {return p_cacheType;}}

	}

}

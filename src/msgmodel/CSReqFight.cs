/*
 * Defines a protobuf request message with four optional fields: player guid, fight mode, version
 * and ping. Each value sits in a nullable backing field. Its getter substitutes a default when the
 * value is unset, its Specified property exposes and toggles presence, and its private
 * ShouldSerialize method lets protobuf-net skip unset fields when writing.
 */
using obneto.game.model;
using obneto.game.tcp;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace msgmodel
{
	[Serializable]
	[ProtoContract(Name=@"CSReqFight")]
	public class CSReqFight : global::ProtoBuf.IExtensible, IProtoObject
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
		
		private CSReqFight.Type? _fight_type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public CSReqFight.Type fight_type
		{
			// An unset mode reads as SingleMode, so reading alone cannot tell it from an explicit
			// SingleMode; check fight_typeSpecified for that.
			get { return _fight_type ?? CSReqFight.Type.SingleMode; }
			set { _fight_type = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool fight_typeSpecified
		{
			get { return _fight_type != null; }
			set { if (value == (_fight_type == null)) _fight_type = value ? fight_type : (CSReqFight.Type?)null; }
		}
		private bool ShouldSerializefight_type() { return fight_typeSpecified; }
		public void Resetfight_type() { fight_typeSpecified = false; }
		
		private int? _version;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int version
		{
			get { return _version ?? default(int); }
			set { _version = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool versionSpecified
		{
			get { return _version != null; }
			// Example: with _version null, versionSpecified = true stores 0. With _version 5,
			// versionSpecified = true changes nothing, and false resets the field to null.
			set { if (value == (_version == null)) _version = value ? version : (int?)null; }
		}
		private bool ShouldSerializeversion() { return versionSpecified; }
		public void Resetversion() { versionSpecified = false; }
		
		private int? _ping;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ping", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ping
		{
			get { return _ping ?? default(int); }
			set { _ping = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool pingSpecified
		{
			get { return _ping != null; }
			set { if (value == (_ping == null)) _ping = value ? ping : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by its ShouldSerialize-plus-member-name convention;
		/// returning false keeps ping off the wire.
		/// </summary>
		private bool ShouldSerializeping() { return pingSpecified; }
		public void Resetping() { pingSpecified = false; }
		
        /// <summary>
        /// The enum values are the numbers sent on the wire, so renumbering them breaks exchange
        /// with code that still uses the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type
        {
            [global::ProtoBuf.ProtoEnum(Name=@"SingleMode", Value=0)]
            SingleMode = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"TeamMode", Value=1)]
            TeamMode = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SurvivalMode", Value=2)]
            SurvivalMode = 2
        }

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields that this class does not declare in a lazily created extension object, so
		/// they can survive a round trip.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		#region Implementation of IProtoObject
		public uint p_msgId{get{return 1394904562;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.CS; } }
		public string p_typeName { get { return "CSReqFight"; } }
		/// <summary>
		/// Declared as System.Type because inside this class the bare name Type refers to the
		/// nested enum.
		/// </summary>
		public static System.Type p_cacheType = typeof(CSReqFight);
		public System.Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}

/*
 * Defines a protobuf message with an optional player guid and an optional cancel reason, and
 * reports the SC proto type and its own fixed message id. Both fields track presence through
 * nullable backing fields and are written only when set.
 */
using obneto.game.model;
using obneto.game.tcp;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace msgmodel
{
	[Serializable]
	[ProtoContract(Name=@"SCCancelMatch")]
	public class SCCancelMatch : global::ProtoBuf.IExtensible, IProtoObject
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
		
		private SCCancelMatch.Type? _reason;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public SCCancelMatch.Type reason
		{
			// Only PlayerCancel is declared, so an unset reason and an explicit one read the same;
			// reasonSpecified shows whether the sender wrote it.
			get { return _reason ?? SCCancelMatch.Type.PlayerCancel; }
			set { _reason = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool reasonSpecified
		{
			get { return _reason != null; }
			// Setting true on an unset reason stores PlayerCancel explicitly, so the field will
			// then be written.
			set { if (value == (_reason == null)) _reason = value ? reason : (SCCancelMatch.Type?)null; }
		}
		private bool ShouldSerializereason() { return reasonSpecified; }
		public void Resetreason() { reasonSpecified = false; }
		
        /// <summary>
        /// This nested enum is named Type, which hides System.Type inside the class; that is why
        /// the IProtoObject members below spell out System.Type.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Type")]
        public enum Type
        {
            /// <summary>
            /// PlayerCancel is 0, the enum default, so it is also the value that a zeroed field
            /// holds.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"PlayerCancel", Value=0)]
            PlayerCancel = 0
        }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		#region Implementation of IProtoObject
		public uint p_msgId{get{return 2251439940;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.SC; } }
		public string p_typeName { get { return "SCCancelMatch"; } }
		public static System.Type p_cacheType = typeof(SCCancelMatch);
		public System.Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}

/*
 * Defines a protobuf reply message with a required response code and an optional network type,
 * newhand type and free mode battle count. The optional fields use the nullable-plus-Specified
 * pattern: unset values are left out on write and read back as defaults. The code is always
 * written.
 */
using obneto.game.tcp;
using System;
using ProtoBuf;
using System.ComponentModel;
namespace msgmodel
{
	[Serializable]
	[ProtoContract(Name=@"DSCReqFight")]
	public class DSCReqFight : global::ProtoBuf.IExtensible, IProtoObject
	{
		/// <summary>
		/// A plain enum field with no presence tracking. An instance that never sets it still
		/// writes whatever the field holds, which starts as the enum's zero value.
		/// </summary>
		private ResponseCode _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			get {return _code;}
			set {_code= value;}	
		}		
		
		private NetworkType? _networkType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"networkType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public NetworkType networkType
		{
			// When unset this reads Online, so callers see Online both for a reply that left the
			// field out and for one that sent it.
			get { return _networkType ?? NetworkType.Online; }
			set { _networkType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool networkTypeSpecified
		{
			get { return _networkType != null; }
			// Setting true on an unset field pins the current default, Online, as an explicit
			// value that will then be written.
			set { if (value == (_networkType == null)) _networkType = value ? networkType : (NetworkType?)null; }
		}
		private bool ShouldSerializenetworkType() { return networkTypeSpecified; }
		public void ResetnetworkType() { networkTypeSpecified = false; }
		
		private NewHandType? _newhandType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"newhandType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public NewHandType newhandType
		{
			// Reads as NewHand_No when the field is absent.
			get { return _newhandType ?? NewHandType.NewHand_No; }
			set { _newhandType = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool newhandTypeSpecified
		{
			get { return _newhandType != null; }
			set { if (value == (_newhandType == null)) _newhandType = value ? newhandType : (NewHandType?)null; }
		}
		private bool ShouldSerializenewhandType() { return newhandTypeSpecified; }
		public void ResetnewhandType() { newhandTypeSpecified = false; }
		
		private int? _freeModeBatTimes;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"freeModeBatTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int freeModeBatTimes
		{
			// An unset count reads as 0; use freeModeBatTimesSpecified to tell a missing count
			// from a real zero.
			get { return _freeModeBatTimes ?? default(int); }
			set { _freeModeBatTimes = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool freeModeBatTimesSpecified
		{
			get { return _freeModeBatTimes != null; }
			set { if (value == (_freeModeBatTimes == null)) _freeModeBatTimes = value ? freeModeBatTimes : (int?)null; }
		}
		private bool ShouldSerializefreeModeBatTimes() { return freeModeBatTimesSpecified; }
		public void ResetfreeModeBatTimes() { freeModeBatTimesSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		#region Implementation of IProtoObject
		public uint p_msgId{get{return 1893562599;}}
		public global::ProtoBuf.ProtoType p_protoType { get { return global::ProtoBuf.ProtoType.DSC; } }
		public string p_typeName { get { return "DSCReqFight"; } }
		/// <summary>
		/// Assigned once when the class is first used; p_type reads it.
		/// </summary>
		public static Type p_cacheType = typeof(DSCReqFight);
		public Type p_type { get { return p_cacheType; } }
		#endregion
	}	
}

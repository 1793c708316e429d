/*
 * Message about an invitation to join a team, naming the invited player by guid and name and
 * carrying a result code and an online status. All four fields are optional. Each has a nullable
 * backing field, a getter that falls back to a default, a Specified property for presence, and a
 * ShouldSerialize method so the serializer writes only present fields. The class also exposes
 * constant message id, kind and type name values.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msgmodel
{
	[global::System.Serializable,
	 global::ProtoBuf.ProtoContract(Name = @"DSCInviteJoinTeam")]
	public class DSCInviteJoinTeam : IExtensible, IProtoObject
	{
						
		public static Type p_cacheType = typeof(DSCInviteJoinTeam);


		private ulong? _beInvitedGuid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"beInvitedGuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong beInvitedGuid
		{
			get { return _beInvitedGuid ?? default(ulong); }
			set { _beInvitedGuid = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool beInvitedGuidSpecified
		{
			get { return _beInvitedGuid != null; }
			set { if (value == (_beInvitedGuid == null)) _beInvitedGuid = value ? this.beInvitedGuid : (ulong?)null; }
		}
		private bool ShouldSerializebeInvitedGuid() { return beInvitedGuidSpecified; }
		public void ResetbeInvitedGuid() { beInvitedGuidSpecified = false; }

		private string _beInvitedName;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"beInvitedName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string beInvitedName
		{
			// An absent name reads as an empty string, and assigning null clears its presence
			// again.
			get { return _beInvitedName ?? global::System.String.Empty; }
			set { _beInvitedName = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool beInvitedNameSpecified
		{
			get { return _beInvitedName != null; }
			set { if (value == (_beInvitedName == null)) _beInvitedName = value ? this.beInvitedName : (string)null; }
		}
		private bool ShouldSerializebeInvitedName() { return beInvitedNameSpecified; }
		public void ResetbeInvitedName() { beInvitedNameSpecified = false; }

		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// Defaults differ by field: a missing code reads as ResponseCode.fail and a missing
			// status as OnlineStat.offline. A message lacking both therefore reads as fail and
			// offline rather than as unknown.
			get { return _code ?? ResponseCode.fail; }
			set { _code = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get { return _code != null; }
			// With _code null, setting true stores fail explicitly so field 3 is then written;
			// setting the current presence again changes nothing.
			set { if (value == (_code == null)) _code = value ? this.code : (ResponseCode?)null; }
		}
		private bool ShouldSerializecode() { return codeSpecified; }
		public void Resetcode() { codeSpecified = false; }

		private OnlineStat? _status;
		/// <summary>
		/// With TwosComplement, enums are written as their plain integer values in varint form.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public OnlineStat status
		{
			get { return _status ?? OnlineStat.offline; }
			set { _status = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool statusSpecified
		{
			get { return _status != null; }
			set { if (value == (_status == null)) _status = value ? this.status : (OnlineStat?)null; }
		}
		private bool ShouldSerializestatus() { return statusSpecified; }
		public void Resetstatus() { statusSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Fields with undeclared numbers are kept in a store that is created only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }


		public uint p_msgId { get { return 1055496021; } }
		public ProtoType p_protoType { get { return ProtoType.DSC;} }
		public string p_typeName {get {return "DSCInviteJoinTeam";}}	
		public Type p_type {get {return p_cacheType;}}

	}

}

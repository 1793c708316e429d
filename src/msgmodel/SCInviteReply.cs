/*
 * Reply carrying one optional result code, plus constant message identity values. The code field
 * keeps its presence in a nullable backing field, and only a present code is written when
 * serialized.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace msgmodel
{
	[global::System.Serializable,
	 global::ProtoBuf.ProtoContract(Name = @"SCInviteReply")]
	public class SCInviteReply : IExtensible, IProtoObject
	{
						
		public static Type p_cacheType = typeof(SCInviteReply);


		private ResponseCode? _code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ResponseCode code
		{
			// An absent code reads as ResponseCode.fail, so a reply decoded without field 1 looks
			// like a failure.
			get { return _code ?? ResponseCode.fail; }
			set { _code = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get { return _code != null; }
			// This acts only when presence changes: true stores the current value (fail if
			// absent), and false clears it.
			set { if (value == (_code == null)) _code = value ? this.code : (ResponseCode?)null; }
		}
		private bool ShouldSerializecode() { return codeSpecified; }
		public void Resetcode() { codeSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public uint p_msgId { get { return 1085270868; } }
		public ProtoType p_protoType { get { return ProtoType.SC;} }
		public string p_typeName {get {return "SCInviteReply";}}	
		public Type p_type {get {return p_cacheType;}}

	}

}

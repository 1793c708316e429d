/*
 * A protobuf-net reply contract holding one optional ResponseCode at tag 1, tagged SC. The
 * nullable field records whether a code is present. The getter falls back to ResponseCode.fail
 * when no code is present, and codeSpecified, ShouldSerializecode and Resetcode manage that
 * presence. The p_ members return fixed identity values for IProtoObject.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "SCMemLeaveLegion")]
	[Serializable]
	public class SCMemLeaveLegion : IExtensible, IProtoObject
	{
		/// <summary>
		/// Any assignment, including fail, makes the code present, so it will be written.
		/// </summary>
		private ResponseCode? _code;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(SCMemLeaveLegion);

		[ProtoMember(1, IsRequired = false, Name = "code", DataFormat = DataFormat.TwosComplement)]
		public ResponseCode code
		{
			get
			{
				ResponseCode? nullable = this._code;
				return (nullable == null) ? ResponseCode.fail : nullable.GetValueOrDefault();
			}
			set
			{
				this._code = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get
			{
				ResponseCode? nullable = this._code;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ResponseCode? nullable = this._code;
				// Example: after code is set, codeSpecified = false nulls it. A second false finds
				// nothing stored and does nothing.
				if (flag == (nullable == null))
				{
					this._code = ((!value) ? null : new ResponseCode?(this.code));
				}
			}
		}

		/// <summary>
		/// Returns false for a reply with no code, keeping tag 1 out of the encoded bytes.
		/// </summary>
		private bool ShouldSerializecode()
		{
			return this.codeSpecified;
		}

		public void Resetcode()
		{
			this.codeSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		public uint p_msgId
		{
			get
			{
				return 4284408218u;
			}
		}

		public ProtoType p_protoType
		{
			get
			{
				return ProtoType.SC;
			}
		}

		public string p_typeName
		{
			get
			{
				return "SCMemLeaveLegion";
			}
		}

		public Type p_type
		{
			get
			{
				return SCMemLeaveLegion.p_cacheType;
			}
		}
	}
}

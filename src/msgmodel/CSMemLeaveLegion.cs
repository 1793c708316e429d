/*
 * A protobuf-net message contract with one optional 64-bit leaveGuid at tag 1. The nullable
 * backing field records presence. The getter maps absence to 0, and the Specified, ShouldSerialize
 * and Reset members expose and clear that presence. The p_ members return fixed identity values
 * for IProtoObject.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "CSMemLeaveLegion")]
	[Serializable]
	public class CSMemLeaveLegion : IExtensible, IProtoObject
	{
		/// <summary>
		/// An explicit 0 is stored as a present value and is written, unlike a null field.
		/// </summary>
		private ulong? _leaveGuid;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(CSMemLeaveLegion);

		[ProtoMember(1, IsRequired = false, Name = "leaveGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong leaveGuid
		{
			get
			{
				ulong? nullable = this._leaveGuid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._leaveGuid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool leaveGuidSpecified
		{
			get
			{
				ulong? nullable = this._leaveGuid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._leaveGuid;
				// Example: after leaveGuid = 7, setting leaveGuidSpecified = false matches the set
				// state, so the field becomes null and later reads 0.
				if (flag == !nullable.HasValue)
				{
					this._leaveGuid = ((!value) ? default(ulong?) : new ulong?(this.leaveGuid));
				}
			}
		}

		private bool ShouldSerializeleaveGuid()
		{
			return this.leaveGuidSpecified;
		}

		public void ResetleaveGuid()
		{
			this.leaveGuidSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		public uint p_msgId
		{
			get
			{
				return 582423207u;
			}
		}

		public ProtoType p_protoType
		{
			get
			{
				return ProtoType.CS;
			}
		}

		public string p_typeName
		{
			get
			{
				return "CSMemLeaveLegion";
			}
		}

		public Type p_type
		{
			get
			{
				return CSMemLeaveLegion.p_cacheType;
			}
		}
	}
}

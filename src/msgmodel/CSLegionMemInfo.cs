/*
 * A protobuf-net message contract with a single optional 64-bit playerGuid at tag 1. It follows
 * the same presence pattern as the other messages: a nullable field, a getter that reads 0 when
 * absent, and Specified, ShouldSerialize and Reset members. The p_ members return fixed identity
 * values for IProtoObject.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "CSLegionMemInfo")]
	[Serializable]
	public class CSLegionMemInfo : IExtensible, IProtoObject
	{
		private ulong? _playerGuid;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(CSLegionMemInfo);

		[ProtoMember(1, IsRequired = false, Name = "playerGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong playerGuid
		{
			get
			{
				ulong? nullable = this._playerGuid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._playerGuid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool playerGuidSpecified
		{
			get
			{
				ulong? nullable = this._playerGuid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._playerGuid;
				// Enabling presence on an unset id stores 0. Disabling it on a set id discards the
				// value. Otherwise nothing changes.
				if (flag == !nullable.HasValue)
				{
					this._playerGuid = ((!value) ? default(ulong?) : new ulong?(this.playerGuid));
				}
			}
		}

		/// <summary>
		/// protobuf-net finds this method by name and writes playerGuid only when it returns true.
		/// </summary>
		private bool ShouldSerializeplayerGuid()
		{
			return this.playerGuidSpecified;
		}

		public void ResetplayerGuid()
		{
			this.playerGuidSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		public uint p_msgId
		{
			get
			{
				return 2039180698u;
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
				return "CSLegionMemInfo";
			}
		}

		public Type p_type
		{
			get
			{
				return CSLegionMemInfo.p_cacheType;
			}
		}
	}
}

/*
 * A protobuf-net message contract carrying two optional 64-bit ids, legionGuid (tag 1) and
 * playerGuid (tag 2). Each id is held in its own nullable field, so presence is tracked separately
 * from value. The getters read 0 when an id is absent. The Specified properties expose presence,
 * ShouldSerialize uses it to decide whether the field is written, and Reset clears it. The p_
 * members return fixed identity values for IProtoObject.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "CSLegionInviteReply")]
	[Serializable]
	public class CSLegionInviteReply : IExtensible, IProtoObject
	{
		/// <summary>
		/// Null means legionGuid was never set or was read as absent. Any assignment, including 0,
		/// makes the field present.
		/// </summary>
		private ulong? _legionGuid;

		private ulong? _playerGuid;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(CSLegionInviteReply);

		[ProtoMember(1, IsRequired = false, Name = "legionGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong legionGuid
		{
			get
			{
				ulong? nullable = this._legionGuid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._legionGuid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionGuidSpecified
		{
			get
			{
				ulong? nullable = this._legionGuid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._legionGuid;
				// Example: on a new object, setting legionGuidSpecified = true matches the unset
				// state, so the field becomes 0 and is written as an explicit 0. Setting it true
				// again changes nothing.
				if (flag == !nullable.HasValue)
				{
					this._legionGuid = ((!value) ? default(ulong?) : new ulong?(this.legionGuid));
				}
			}
		}

		/// <summary>
		/// protobuf-net calls this by naming convention, so unset ids are left off the wire.
		/// </summary>
		private bool ShouldSerializelegionGuid()
		{
			return this.legionGuidSpecified;
		}

		public void ResetlegionGuid()
		{
			this.legionGuidSpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "playerGuid", DataFormat = DataFormat.TwosComplement)]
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
				// Setting false on a present playerGuid clears it to null. Setting false again is
				// a no-op because nothing is stored.
				if (flag == !nullable.HasValue)
				{
					this._playerGuid = ((!value) ? default(ulong?) : new ulong?(this.playerGuid));
				}
			}
		}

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
				return 2610173554u;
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
				return "CSLegionInviteReply";
			}
		}

		public Type p_type
		{
			get
			{
				return CSLegionInviteReply.p_cacheType;
			}
		}
	}
}

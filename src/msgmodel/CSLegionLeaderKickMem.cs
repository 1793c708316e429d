/*
 * A protobuf-net message contract holding two optional 64-bit ids, leaderGuid (tag 1) and
 * beKickMemGuid (tag 2), each encoded as a varint. Nullable backing fields track presence. The
 * getters substitute 0 for a missing id, and the Specified, ShouldSerialize and Reset members
 * expose, test and clear presence per field. The p_ members identify the message for IProtoObject,
 * and p_type returns the type cached once in p_cacheType.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "CSLegionLeaderKickMem")]
	[Serializable]
	public class CSLegionLeaderKickMem : IExtensible, IProtoObject
	{
		private ulong? _leaderGuid;

		/// <summary>
		/// Kept nullable so the serializer can omit the field. The public getter hides that and
		/// returns 0 when it is null.
		/// </summary>
		private ulong? _beKickMemGuid;

		private IExtension extensionObject;

		public static Type p_cacheType = typeof(CSLegionLeaderKickMem);

		[ProtoMember(1, IsRequired = false, Name = "leaderGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong leaderGuid
		{
			get
			{
				ulong? nullable = this._leaderGuid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._leaderGuid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool leaderGuidSpecified
		{
			get
			{
				ulong? nullable = this._leaderGuid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._leaderGuid;
				// The guard is true only when the flag differs from current presence: true with a
				// null value, or false with a stored value. Every other call leaves the field
				// untouched.
				if (flag == !nullable.HasValue)
				{
					this._leaderGuid = ((!value) ? default(ulong?) : new ulong?(this.leaderGuid));
				}
			}
		}

		private bool ShouldSerializeleaderGuid()
		{
			return this.leaderGuidSpecified;
		}

		public void ResetleaderGuid()
		{
			this.leaderGuidSpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "beKickMemGuid", DataFormat = DataFormat.TwosComplement)]
		public ulong beKickMemGuid
		{
			get
			{
				ulong? nullable = this._beKickMemGuid;
				return (!nullable.HasValue) ? 0uL : nullable.Value;
			}
			set
			{
				this._beKickMemGuid = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool beKickMemGuidSpecified
		{
			get
			{
				ulong? nullable = this._beKickMemGuid;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				ulong? nullable = this._beKickMemGuid;
				if (flag == !nullable.HasValue)
				{
					this._beKickMemGuid = ((!value) ? default(ulong?) : new ulong?(this.beKickMemGuid));
				}
			}
		}

		/// <summary>
		/// Returning false here keeps an unset beKickMemGuid out of the encoded message. The reader
		/// then gets 0 from the getter.
		/// </summary>
		private bool ShouldSerializebeKickMemGuid()
		{
			return this.beKickMemGuidSpecified;
		}

		/// <summary>
		/// Goes through the Specified setter, which nulls the field only if a value is stored.
		/// </summary>
		public void ResetbeKickMemGuid()
		{
			this.beKickMemGuidSpecified = false;
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		public uint p_msgId
		{
			get
			{
				return 2692347232u;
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
				return "CSLegionLeaderKickMem";
			}
		}

		public Type p_type
		{
			get
			{
				return CSLegionLeaderKickMem.p_cacheType;
			}
		}
	}
}

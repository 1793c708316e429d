/*
 * A nested protobuf-net contract describing one legion record, with nine optional fields at tags 1
 * through 9: an id, three strings, a join-type enum and four ints. It does not implement
 * IProtoObject. In this document it appears only inside CSEditLegionBase and DSCEditLegionBase.
 * Every field keeps a nullable backing value, so an unset field is distinguished from its default.
 * Each field has Specified, ShouldSerialize and Reset members that read, test and clear that
 * presence, and only present fields are written.
 */
using ProtoBuf;
using System;

namespace msgmodel
{
	[ProtoContract(Name = "LegionBaseData")]
	[Serializable]
	public class LegionBaseData : IExtensible
	{
		private ulong? _legionGuid;

		/// <summary>
		/// For the string fields, null is the absent marker. Assigning null through the public
		/// setter therefore unsets the field, while assigning an empty string makes it present and
		/// written.
		/// </summary>
		private string _legionName;

		private string _legionBadge;

		private string _legionNotice;

		/// <summary>
		/// When unset, the getter reports LegionJoinType.LJT_Anyone rather than the enum's zero
		/// value, so absence reads as that member.
		/// </summary>
		private LegionJoinType? _joinType;

		/// <summary>
		/// All four int fields use TwosComplement, so a negative value such as -1 is encoded as a
		/// ten-byte varint, while small positive values take one or two bytes.
		/// </summary>
		private int? _legionCondtion;

		private int? _legionScore;

		private int? _legionMemNum;

		private int? _weekDonation;

		private IExtension extensionObject;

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
				if (flag == !nullable.HasValue)
				{
					this._legionGuid = ((!value) ? default(ulong?) : new ulong?(this.legionGuid));
				}
			}
		}

		private bool ShouldSerializelegionGuid()
		{
			return this.legionGuidSpecified;
		}

		public void ResetlegionGuid()
		{
			this.legionGuidSpecified = false;
		}

		[ProtoMember(2, IsRequired = false, Name = "legionName", DataFormat = DataFormat.Default)]
		public string legionName
		{
			get
			{
				// This getter never returns null. Code that needs to know whether a name was sent
				// must use legionNameSpecified instead.
				return (this._legionName == null) ? string.Empty : this._legionName;
			}
			set
			{
				this._legionName = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionNameSpecified
		{
			get
			{
				return this._legionName != null;
			}
			set
			{
				bool flag = value;
				// This acts only when the flag disagrees with the null state. Turning it on stores
				// string.Empty, the getter's fallback, so an empty name is then written. Turning
				// it off drops any stored text.
				if (flag == (this._legionName == null))
				{
					this._legionName = ((!value) ? null : this.legionName);
				}
			}
		}

		private bool ShouldSerializelegionName()
		{
			return this.legionNameSpecified;
		}

		public void ResetlegionName()
		{
			this.legionNameSpecified = false;
		}

		[ProtoMember(3, IsRequired = false, Name = "legionBadge", DataFormat = DataFormat.Default)]
		public string legionBadge
		{
			get
			{
				return (this._legionBadge == null) ? string.Empty : this._legionBadge;
			}
			set
			{
				this._legionBadge = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionBadgeSpecified
		{
			get
			{
				return this._legionBadge != null;
			}
			set
			{
				bool flag = value;
				if (flag == (this._legionBadge == null))
				{
					// The same presence toggle as legionName: enabling an unset badge stores an
					// empty string, and disabling a set badge nulls it.
					this._legionBadge = ((!value) ? null : this.legionBadge);
				}
			}
		}

		private bool ShouldSerializelegionBadge()
		{
			return this.legionBadgeSpecified;
		}

		public void ResetlegionBadge()
		{
			this.legionBadgeSpecified = false;
		}

		[ProtoMember(4, IsRequired = false, Name = "legionNotice", DataFormat = DataFormat.Default)]
		public string legionNotice
		{
			get
			{
				return (this._legionNotice == null) ? string.Empty : this._legionNotice;
			}
			set
			{
				this._legionNotice = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionNoticeSpecified
		{
			get
			{
				return this._legionNotice != null;
			}
			set
			{
				bool flag = value;
				if (flag == (this._legionNotice == null))
				{
					this._legionNotice = ((!value) ? null : this.legionNotice);
				}
			}
		}

		private bool ShouldSerializelegionNotice()
		{
			return this.legionNoticeSpecified;
		}

		public void ResetlegionNotice()
		{
			this.legionNoticeSpecified = false;
		}

		[ProtoMember(5, IsRequired = false, Name = "joinType", DataFormat = DataFormat.TwosComplement)]
		public LegionJoinType joinType
		{
			get
			{
				LegionJoinType? nullable = this._joinType;
				// Setting LJT_Anyone explicitly still marks the field present, so
				// ShouldSerializejoinType returns true and the value is written even though it
				// equals the fallback.
				return (!nullable.HasValue) ? LegionJoinType.LJT_Anyone : nullable.Value;
			}
			set
			{
				this._joinType = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool joinTypeSpecified
		{
			get
			{
				LegionJoinType? nullable = this._joinType;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				LegionJoinType? nullable = this._joinType;
				if (flag == !nullable.HasValue)
				{
					// Example: on a fresh record, joinTypeSpecified = true stores LJT_Anyone from
					// the getter. Setting it to false afterwards restores null.
					this._joinType = ((!value) ? default(LegionJoinType?) : new LegionJoinType?(this.joinType));
				}
			}
		}

		private bool ShouldSerializejoinType()
		{
			return this.joinTypeSpecified;
		}

		public void ResetjoinType()
		{
			this.joinTypeSpecified = false;
		}

		[ProtoMember(6, IsRequired = false, Name = "legionCondtion", DataFormat = DataFormat.TwosComplement)]
		public int legionCondtion
		{
			get
			{
				int? nullable = this._legionCondtion;
				// The getter returns 0 both for an unset field and for a stored 0.
				// legionCondtionSpecified is the only way to tell the two apart.
				return (nullable == null) ? 0 : nullable.GetValueOrDefault();
			}
			set
			{
				this._legionCondtion = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionCondtionSpecified
		{
			get
			{
				int? nullable = this._legionCondtion;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				int? nullable = this._legionCondtion;
				if (flag == !nullable.HasValue)
				{
					// Enabling presence on an unset field stores 0. Disabling it on a set field
					// discards the stored number.
					this._legionCondtion = ((!value) ? default(int?) : new int?(this.legionCondtion));
				}
			}
		}

		private bool ShouldSerializelegionCondtion()
		{
			return this.legionCondtionSpecified;
		}

		public void ResetlegionCondtion()
		{
			this.legionCondtionSpecified = false;
		}

		[ProtoMember(7, IsRequired = false, Name = "legionScore", DataFormat = DataFormat.TwosComplement)]
		public int legionScore
		{
			get
			{
				int? nullable = this._legionScore;
				return (nullable == null) ? 0 : nullable.GetValueOrDefault();
			}
			set
			{
				this._legionScore = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionScoreSpecified
		{
			get
			{
				int? nullable = this._legionScore;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				int? nullable = this._legionScore;
				if (flag == !nullable.HasValue)
				{
					// Example: after legionScore = 50, setting legionScoreSpecified = false clears
					// it. The getter then returns 0 and the field is no longer written.
					this._legionScore = ((!value) ? default(int?) : new int?(this.legionScore));
				}
			}
		}

		private bool ShouldSerializelegionScore()
		{
			return this.legionScoreSpecified;
		}

		public void ResetlegionScore()
		{
			this.legionScoreSpecified = false;
		}

		[ProtoMember(8, IsRequired = false, Name = "legionMemNum", DataFormat = DataFormat.TwosComplement)]
		public int legionMemNum
		{
			get
			{
				int? nullable = this._legionMemNum;
				return (nullable == null) ? 0 : nullable.GetValueOrDefault();
			}
			set
			{
				this._legionMemNum = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool legionMemNumSpecified
		{
			get
			{
				int? nullable = this._legionMemNum;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				int? nullable = this._legionMemNum;
				if (flag == !nullable.HasValue)
				{
					// Enabling presence stores the getter's current value. That is 0 when unset,
					// so a member count of 0 is then sent explicitly.
					this._legionMemNum = ((!value) ? default(int?) : new int?(this.legionMemNum));
				}
			}
		}

		private bool ShouldSerializelegionMemNum()
		{
			return this.legionMemNumSpecified;
		}

		public void ResetlegionMemNum()
		{
			this.legionMemNumSpecified = false;
		}

		[ProtoMember(9, IsRequired = false, Name = "weekDonation", DataFormat = DataFormat.TwosComplement)]
		public int weekDonation
		{
			get
			{
				int? nullable = this._weekDonation;
				return (nullable == null) ? 0 : nullable.GetValueOrDefault();
			}
			set
			{
				this._weekDonation = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool weekDonationSpecified
		{
			get
			{
				int? nullable = this._weekDonation;
				return nullable.HasValue;
			}
			set
			{
				bool flag = value;
				int? nullable = this._weekDonation;
				if (flag == !nullable.HasValue)
				{
					// The same toggle as the other ints: it has an effect only when the requested
					// state differs from the current presence.
					this._weekDonation = ((!value) ? default(int?) : new int?(this.weekDonation));
				}
			}
		}

		private bool ShouldSerializeweekDonation()
		{
			return this.weekDonationSpecified;
		}

		public void ResetweekDonation()
		{
			this.weekDonationSpecified = false;
		}

		/// <summary>
		/// Gives protobuf-net lazily created storage for fields this contract does not declare.
		/// With createIfMissing false, nothing is allocated here.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}

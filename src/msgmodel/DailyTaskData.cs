/*
 * Protobuf-net contract for one daily task: a required uid plus optional itemId, stat and value
 * fields. It derives from TaskOrDaily and overrides GetStat and GetValue, so code holding that
 * base type can read a daily task's state and progress without knowing DailyTaskStat. Unlike the
 * request and reply types it does not implement IProtoObject and has no message id of its own.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using msgmodel;
using msgdefine;

namespace msgmodel {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskData")]
	public class DailyTaskData : TaskOrDaily, global::ProtoBuf.IExtensible
	{
		private ulong _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private int? _itemId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemId
		{
			get { return _itemId ?? default(int); }
			set { _itemId = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool itemIdSpecified
		{
			get { return _itemId != null; }
			set { if (value == (_itemId == null)) _itemId = value ? this.itemId : (int?)null; }
		}
		private bool ShouldSerializeitemId() { return itemIdSpecified; }
		public void ResetitemId() { itemIdSpecified = false; }

		/// <summary>
		/// When unset the getter reports Active, which is also 0 on the wire, so an absent stat and
		/// an explicit Active read the same; only statSpecified tells them apart.
		/// </summary>
		private DailyTaskData.DailyTaskStat? _stat;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public DailyTaskData.DailyTaskStat stat
		{
			get { return _stat ?? DailyTaskData.DailyTaskStat.Active; }
			set { _stat = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool statSpecified
		{
			get { return _stat != null; }
			set { if (value == (_stat == null)) _stat = value ? this.stat : (DailyTaskData.DailyTaskStat?)null; }
		}
		private bool ShouldSerializestat() { return statSpecified; }
		public void Resetstat() { statSpecified = false; }

		/// <summary>
		/// Inside the setters of this property and of valueSpecified the name value means the
		/// implicit setter argument, so the property itself must be written this.value.
		/// </summary>
		private int? _value;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int value
		{
			get { return _value ?? default(int); }
			set { _value = value; }
		}
		[global::System.ComponentModel.Browsable(false)]
		public bool valueSpecified
		{
			get { return _value != null; }
			set { if (value == (_value == null)) _value = value ? this.value : (int?)null; }
		}
		private bool ShouldSerializevalue() { return valueSpecified; }
		public void Resetvalue() { valueSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		//auto mark,don't delete

		#region auto mark
		#endregion

		public override Task.TaskStat GetStat()
		{
			// Starting at Active makes any stat outside the three named members map to Active
			// instead of failing; for example a DailyTaskStat cast from 7 returns
			// Task.TaskStat.Active.
			Task.TaskStat t = Task.TaskStat.Active;
			if (stat == DailyTaskStat.Active)
				t = Task.TaskStat.Active;
			else if (stat == DailyTaskStat.Complete)
				t = Task.TaskStat.Complete;
			else if (stat == DailyTaskStat.ReceiveReward)
				t = Task.TaskStat.ReceiveReward;
			return t;
		}

		/// <summary>
		/// Returns 0 when value was never set, the same as an explicit 0.
		/// </summary>
		public override int GetValue()
		{
			return value;
		}

		[global::ProtoBuf.ProtoContract(Name=@"DailyTaskStat")]
		public enum DailyTaskStat
		{
			[global::ProtoBuf.ProtoEnum(Name=@"Active", Value=0)]
			Active = 0,
			[global::ProtoBuf.ProtoEnum(Name=@"Complete", Value=1)]
			Complete = 1,
			[global::ProtoBuf.ProtoEnum(Name=@"ReceiveReward", Value=2)]
			ReceiveReward = 2,
		}
	}

}

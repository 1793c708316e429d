/*
 * Protobuf-net contracts for task definitions, task target definitions, and their list containers.
 * ITask maps each property to a numbered wire field. It also fills in the ITaskOrIDaily accessors
 * by returning its own fields, so code that works on the base type can read rewards, target and
 * level from a task without knowing its concrete class. ITasks and ITaskTargets each carry a list
 * under field 1, and every class keeps unknown fields through an extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace obneto.game.model {
    /// <summary>
    /// Derives from ITaskOrIDaily and implements IExtensible. The base supplies the accessors
    /// overridden in the region below.
    /// </summary>
    [Serializable, ProtoContract(Name = "ITask")]
    public class ITask : ITaskOrIDaily, IExtensible {
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private int _level;
        private int _viewSort;
        private string _requireTask;
        private string _nextTask;
        private int _rewardType;
        private int _coinReward;
        private int _diamondReward;
        private int _medalReward;
        private string _itemReward;
        private int _itemNum;
        private string _jumpType;
        private int _taskTarget;
        /// <summary>
        /// Created once and never replaced. The property exposes it without a setter, so
        /// deserialization appends decoded values into it.
        /// </summary>
        private readonly List<int> _taskTargetValue1 = new List<int>();
        private string _taskTargetValue2;
        private string _description;

        /// <summary>
        /// Scalars and strings marked IsRequired are written even when they hold their default, so
        /// a zero reward still appears on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// shortId is a compact integer beside the string id; both are required and written on
        /// every task.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string icon {
            get { return _icon; }
            set { _icon = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "viewSort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int viewSort {
            get { return _viewSort; }
            set { _viewSort = value; }
        }

        /// <summary>
        /// Field 7 is skipped, as are 10, 18 and 22. The numbers, not the names, must match the
        /// data being read, so none of them can be renumbered.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "requireTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string requireTask {
            get { return _requireTask; }
            set { _requireTask = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "nextTask", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nextTask {
            get { return _nextTask; }
            set { _nextTask = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = "rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rewardType {
            get { return _rewardType; }
            set { _rewardType = value; }
        }

        /// <summary>
        /// The three currency rewards are separate int varints, and a negative value would cost ten
        /// bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "coinReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int coinReward {
            get { return _coinReward; }
            set { _coinReward = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "diamondReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamondReward {
            get { return _diamondReward; }
            set { _diamondReward = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = "medalReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int medalReward {
            get { return _medalReward; }
            set { _medalReward = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = "itemReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemReward {
            get { return _itemReward; }
            set { _itemReward = value; }
        }

        [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = "itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemNum {
            get { return _itemNum; }
            set { _itemNum = value; }
        }

        [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = "jumpType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string jumpType {
            get { return _jumpType; }
            set { _jumpType = value; }
        }

        [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name = "taskTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskTarget {
            get { return _taskTarget; }
            set { _taskTarget = value; }
        }

        /// <summary>
        /// Repeated int field without IsRequired or packing, so each element is written with its
        /// own tag and an empty list writes nothing. Element order is kept as read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(20, Name = "taskTargetValue1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> taskTargetValue1 {
            get { return _taskTargetValue1; }
        }

        [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name = "taskTargetValue2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string taskTargetValue2 {
            get { return _taskTargetValue2; }
            set { _taskTargetValue2 = value; }
        }

        [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name = "description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string description {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Receives fields from the data that ITask has no property for, so they are written back
        /// on re-serialization.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        #region Implementation of ITaskOrIDaily

        /// <summary>
        /// These overrides only return stored fields and do no validation or conversion. For
        /// example, GetCoin returns coinReward exactly as read, including zero or negative values.
        /// </summary>
        public override int GetCoin() {
            return coinReward;
        }

        public override int GetDiamond() {
            return diamondReward;
        }

        public override string GetIcon() {
            return icon;
        }

        /// <summary>
        /// Returns the itemReward string id, not a number; pair it with GetItemNum for the count.
        /// </summary>
        public override string GetItemId() {
            return itemReward;
        }

        public override int GetItemNum() {
            return itemNum;
        }

        public override int GetMedal() {
            return medalReward;
        }

        /// <summary>
        /// rewardType is returned as the raw int, with no mapping here to which of the reward
        /// fields applies.
        /// </summary>
        public override int GetRewardType() {
            return rewardType;
        }

        public override int GetShortId() {
            return shortId;
        }

        public override int GetTaskTarget() {
            return taskTarget;
        }

        /// <summary>
        /// Returns the live list, not a copy, so a caller that adds or removes entries changes this
        /// task.
        /// </summary>
        public override List<int> GetTaskTargetValue1() {
            return taskTargetValue1;
        }

        public override string GetTaskTargetValue2() {
            return taskTargetValue2;
        }

        /// <summary>
        /// GetLeve keeps the spelling of the base member it overrides and returns level from field
        /// 5.
        /// </summary>
        public override int GetLeve() {
            return level;
        }

        #endregion
    }

    [Serializable, ProtoContract(Name = "ITasks")]
    public class ITasks : IExtensible {
        /// <summary>
        /// The list has a getter only, so deserialization appends tasks into it, and an empty list
        /// serializes to no bytes.
        /// </summary>
        private readonly List<ITask> _list = new List<ITask>();

        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<ITask> list {
            get { return _list; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Definition record for a task target: a string id, a short id, an integer code and a
    /// parameterFormat string, all written even when they hold defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = "ITaskTarget")]
    public class ITaskTarget : IExtensible {
        private string _id;
        private int _shortId;
        private int _code;
        private string _parameterFormat;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "shortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shortId {
            get { return _shortId; }
            set { _shortId = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int code {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// parameterFormat is stored and returned as given; nothing here parses or checks it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "parameterFormat", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string parameterFormat {
            get { return _parameterFormat; }
            set { _parameterFormat = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [Serializable, ProtoContract(Name = "ITaskTargets")]
    public class ITaskTargets : IExtensible {
        /// <summary>
        /// Same container shape as ITasks: a readonly list under field 1 that deserialization fills
        /// in place.
        /// </summary>
        private readonly List<ITaskTarget> _list = new List<ITaskTarget>();

        [ProtoMember(1, DataFormat = DataFormat.Default, Name = "list")]
        public List<ITaskTarget> list {
            get { return _list; }
        }

        private IExtension extensionObject;

        /// <summary>
        /// Same lazy extension lookup as the other classes, created only when createIfMissing is
        /// true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

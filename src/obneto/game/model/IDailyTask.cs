/*
 * Describes a daily task as a protobuf-net message and adapts it to the ITaskOrIDaily base class,
 * so code written against that base can read rewards and targets without knowing the concrete
 * type. The tagged properties hold the stored values. The Get overrides at the end forward to
 * those properties, except the level getter, which returns a constant because the record has no
 * level field. IDailyTasks wraps many tasks in one repeated field so they can be encoded as a
 * single message.
 */
namespace obneto.game.model
{
    using ProtoBuf;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Each override below reads this object's own fields, apart from GetLeve. Those overrides are
    /// what make a daily task usable wherever the base type is expected.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IDailyTask")]
    [System.Serializable()]
    public class IDailyTask : ITaskOrIDaily, IExtensible
    {
        
        private string _id;
        private int _shortId;
        private string _name;
        private string _icon;
        private int _viewSort;
        private int _rewardType;
        private int _coinReward;
        private int _diamondReward;
        private int _medalReward;
        private string _itemReward;
        private int _itemNum;
        private string _jumpType;
        private int _taskTarget;
        /// <summary>
        /// This list is readonly and created with the object. The serializer and callers change it
        /// only by adding or removing items.
        /// </summary>
        private readonly List<int> _taskTargetValue1 = new List<int>();
        private string _taskTargetValue2;
        private string _description;
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, IsRequired=true, Name="id", DataFormat=ProtoBuf.DataFormat.Default)]
        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        [ProtoBuf.ProtoMember(2, IsRequired=true, Name="shortId", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int shortId
        {
            get
            {
                return this._shortId;
            }
            set
            {
                this._shortId = value;
            }
        }
        
        [ProtoBuf.ProtoMember(3, IsRequired=true, Name="name", DataFormat=ProtoBuf.DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="icon", DataFormat=ProtoBuf.DataFormat.Default)]
        public string icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }
        
        /// <summary>
        /// Tags jump from 4 to 6 and later from 6 to 11. Only these numbers bind properties to wire
        /// fields, so renumbering would break reading existing data.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="viewSort", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int viewSort
        {
            get
            {
                return this._viewSort;
            }
            set
            {
                this._viewSort = value;
            }
        }
        
        [ProtoBuf.ProtoMember(11, IsRequired=true, Name="rewardType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int rewardType
        {
            get
            {
                return this._rewardType;
            }
            set
            {
                this._rewardType = value;
            }
        }
        
        [ProtoBuf.ProtoMember(12, IsRequired=true, Name="coinReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int coinReward
        {
            get
            {
                return this._coinReward;
            }
            set
            {
                this._coinReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(13, IsRequired=true, Name="diamondReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int diamondReward
        {
            get
            {
                return this._diamondReward;
            }
            set
            {
                this._diamondReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(14, IsRequired=true, Name="medalReward", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int medalReward
        {
            get
            {
                return this._medalReward;
            }
            set
            {
                this._medalReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(15, IsRequired=true, Name="itemReward", DataFormat=ProtoBuf.DataFormat.Default)]
        public string itemReward
        {
            get
            {
                return this._itemReward;
            }
            set
            {
                this._itemReward = value;
            }
        }
        
        [ProtoBuf.ProtoMember(16, IsRequired=true, Name="itemNum", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int itemNum
        {
            get
            {
                return this._itemNum;
            }
            set
            {
                this._itemNum = value;
            }
        }
        
        [ProtoBuf.ProtoMember(17, IsRequired=true, Name="jumpType", DataFormat=ProtoBuf.DataFormat.Default)]
        public string jumpType
        {
            get
            {
                return this._jumpType;
            }
            set
            {
                this._jumpType = value;
            }
        }
        
        [ProtoBuf.ProtoMember(19, IsRequired=true, Name="taskTarget", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int taskTarget
        {
            get
            {
                return this._taskTarget;
            }
            set
            {
                this._taskTarget = value;
            }
        }
        
        /// <summary>
        /// This list is repeated, not required. Decoding appends each value to the existing list,
        /// and an empty list writes no bytes, unlike the required scalar fields around it.
        /// </summary>
        [ProtoBuf.ProtoMember(20, Name="taskTargetValue1", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public List<int> taskTargetValue1
        {
            get
            {
                return this._taskTargetValue1;
            }
        }
        
        /// <summary>
        /// taskTargetValue2 is a single string, while taskTargetValue1 is a list of ints. This
        /// class never combines the two.
        /// </summary>
        [ProtoBuf.ProtoMember(21, IsRequired=true, Name="taskTargetValue2", DataFormat=ProtoBuf.DataFormat.Default)]
        public string taskTargetValue2
        {
            get
            {
                return this._taskTargetValue2;
            }
            set
            {
                this._taskTargetValue2 = value;
            }
        }
        
        /// <summary>
        /// Tag 23 follows 21, and 22 is not used by this contract.
        /// </summary>
        [ProtoBuf.ProtoMember(23, IsRequired=true, Name="description", DataFormat=ProtoBuf.DataFormat.Default)]
        public string description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// These overrides translate field names to the base class's method names; for example,
        /// GetCoin returns coinReward. An update to a reward field shows through the base type
        /// immediately.
        /// </summary>
        public override int GetCoin()
        {
            return this.coinReward;
        }
        
        public override int GetDiamond()
        {
            return this.diamondReward;
        }
        
        public override string GetIcon()
        {
            return this.icon;
        }
        
        public override string GetItemId()
        {
            return this.itemReward;
        }
        
        public override int GetItemNum()
        {
            return this.itemNum;
        }
        
        /// <summary>
        /// The record has no level field, so every daily task reports level 0 through the base
        /// type.
        /// </summary>
        public override int GetLeve()
        {
            return 0;
        }
        
        public override int GetMedal()
        {
            return this.medalReward;
        }
        
        public override int GetRewardType()
        {
            return this.rewardType;
        }
        
        public override int GetShortId()
        {
            return this.shortId;
        }
        
        public override int GetTaskTarget()
        {
            return this.taskTarget;
        }
        
        /// <summary>
        /// Returns the list instance the task owns, not a copy. A caller that adds or removes
        /// values changes this task's targets and what it serializes next.
        /// </summary>
        public override List<int> GetTaskTargetValue1()
        {
            return this.taskTargetValue1;
        }
        
        public override string GetTaskTargetValue2()
        {
            return this.taskTargetValue2;
        }
    }
    
    /// <summary>
    /// Wraps many IDailyTask messages as repeated tag 1. Decoding appends to the readonly list, so
    /// use a fresh wrapper for each decode.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IDailyTasks")]
    [System.Serializable()]
    public class IDailyTasks : IExtensible
    {
        
        private readonly List<IDailyTask> _list = new List<IDailyTask>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IDailyTask> list
        {
            get
            {
                return this._list;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

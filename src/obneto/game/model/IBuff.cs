/*
 * Describes a buff record as a protobuf-net message plus a few derived views, and collects such
 * records in IBuffs. The serialized part is the twelve tagged properties. The derived part casts
 * the stored effectPoint number to the EffectPoint enum and turns the three effect name strings
 * into AssetName objects under "battle/particle". Those objects are built lazily on first read and
 * cached in fields without a ProtoMember tag, so they never reach the wire. Unknown tags are kept
 * through the extension object as in the other records.
 */
namespace obneto.game.model
{
    using System;
    using ProtoBuf;
    using System.Collections.Generic;
    using obneto.game.ls;
    
    
    [ProtoBuf.ProtoContract(Name="IBuff")]
    [System.Serializable()]
    public class IBuff : IExtensible
    {
        
        private string _id;
        private int _shortId;
        private string _name;
        private int _buffType;
        private string _triggerEffect;
        private string _effect;
        private string _kingEffect;
        private int _effectPoint;
        private bool _isRot;
        private int _buffAffect;
        private int _buffOverlay;
        private string _buffText;
        private IExtension extensionObject;
        /// <summary>
        /// These three fields cache the path properties. They start null and are filled on first
        /// access, never by deserialization.
        /// </summary>
        private AssetName _e_effectPath;
        private AssetName _e_triggerEffectPath;
        private AssetName _e_kingEffect;
        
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
        
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="buffType", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int buffType
        {
            get
            {
                return this._buffType;
            }
            set
            {
                this._buffType = value;
            }
        }
        
        /// <summary>
        /// triggerEffect, effect and kingEffect hold plain names. The matching path properties at
        /// the end of the class prefix them with the particle folder.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired=true, Name="triggerEffect", DataFormat=ProtoBuf.DataFormat.Default)]
        public string triggerEffect
        {
            get
            {
                return this._triggerEffect;
            }
            set
            {
                this._triggerEffect = value;
            }
        }
        
        [ProtoBuf.ProtoMember(6, IsRequired=true, Name="effect", DataFormat=ProtoBuf.DataFormat.Default)]
        public string effect
        {
            get
            {
                return this._effect;
            }
            set
            {
                this._effect = value;
            }
        }
        
        [ProtoBuf.ProtoMember(7, IsRequired=true, Name="kingEffect", DataFormat=ProtoBuf.DataFormat.Default)]
        public string kingEffect
        {
            get
            {
                return this._kingEffect;
            }
            set
            {
                this._kingEffect = value;
            }
        }
        
        [ProtoBuf.ProtoMember(8, IsRequired=true, Name="effectPoint", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int effectPoint
        {
            get
            {
                return this._effectPoint;
            }
            set
            {
                this._effectPoint = value;
            }
        }
        
        /// <summary>
        /// A bool is encoded as a one-byte varint, 0 or 1. Because it is required, it is written
        /// even when false.
        /// </summary>
        [ProtoBuf.ProtoMember(9, IsRequired=true, Name="isRot", DataFormat=ProtoBuf.DataFormat.Default)]
        public bool isRot
        {
            get
            {
                return this._isRot;
            }
            set
            {
                this._isRot = value;
            }
        }
        
        [ProtoBuf.ProtoMember(10, IsRequired=true, Name="buffAffect", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int buffAffect
        {
            get
            {
                return this._buffAffect;
            }
            set
            {
                this._buffAffect = value;
            }
        }
        
        [ProtoBuf.ProtoMember(11, IsRequired=true, Name="buffOverlay", DataFormat=ProtoBuf.DataFormat.TwosComplement)]
        public int buffOverlay
        {
            get
            {
                return this._buffOverlay;
            }
            set
            {
                this._buffOverlay = value;
            }
        }
        
        [ProtoBuf.ProtoMember(12, IsRequired=true, Name="buffText", DataFormat=ProtoBuf.DataFormat.Default)]
        public string buffText
        {
            get
            {
                return this._buffText;
            }
            set
            {
                this._buffText = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Casts the stored number straight to EffectPoint without checking that it is a defined
        /// member. For example, a stored 99 with no matching name comes back as (EffectPoint)99
        /// instead of failing.
        /// </summary>
        public EffectPoint effectPointEnum
        {
            get
            {
                return (EffectPoint)(this.effectPoint);
            }
        }
        
        /// <summary>
        /// Builds the asset reference once. The first read with a non-empty effect creates and
        /// caches it, and later reads return that cached object even if effect has since changed.
        /// While effect is null or empty, the property returns null and checks again on the next
        /// read.
        /// </summary>
        public AssetName effectPath
        {
            get
            {
                if (this._e_effectPath == null && !string.IsNullOrEmpty(this.effect))
                {
                    this._e_effectPath = new AssetName("battle/particle", this.effect);
                }
                return this._e_effectPath;
            }
        }
        
        public AssetName triggerEffectPath
        {
            get
            {
                // Follows the same lazy rule as effectPath, keyed on triggerEffect. A change to
                // triggerEffect after the first successful read is not reflected here.
                if (this._e_triggerEffectPath == null && !string.IsNullOrEmpty(this.triggerEffect))
                {
                    this._e_triggerEffectPath = new AssetName("battle/particle", this.triggerEffect);
                }
                return this._e_triggerEffectPath;
            }
        }
        
        public AssetName kingEffectPath
        {
            get
            {
                // Follows the same lazy rule, keyed on kingEffect and cached in _e_kingEffect.
                if (this._e_kingEffect == null && !string.IsNullOrEmpty(this.kingEffect))
                {
                    this._e_kingEffect = new AssetName("battle/particle", this.kingEffect);
                }
                return this._e_kingEffect;
            }
        }
    }
    
    /// <summary>
    /// Holds many IBuff messages in one repeated tag-1 field. The fixed list is filled by
    /// appending, so decode into a fresh wrapper to get only the decoded buffs.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="IBuffs")]
    [System.Serializable()]
    public class IBuffs : IExtensible
    {
        
        private readonly List<IBuff> _list = new List<IBuff>();
        private IExtension extensionObject;
        
        [ProtoBuf.ProtoMember(1, Name="list", DataFormat=ProtoBuf.DataFormat.Default)]
        public List<IBuff> list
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

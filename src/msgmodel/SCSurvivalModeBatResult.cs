/*
 * Carries rank, kills, a reward (type, count and id), player count, a score and its change, star
 * and ladder values before and after, and an extra gold count. All of these are optional
 * protobuf-net fields tagged 1 to 13, using the same nullable-backing pattern as the CS request
 * message. Besides the wire contract, the class declares LSJiangli and IShareBattleResult and adds
 * four computed members that carry no ProtoMember attribute and so are never serialized. fenshu
 * turns chickenScore and chickenScoreAdd into a colour-tagged string, honors hands out a fresh
 * empty list, isChiji is constant, and mingci re-exposes nRankIndex.
 */
namespace msgmodel
{
    [System.Serializable]
    [ProtoBuf.ProtoContract(Name = @"SCSurvivalModeBatResult")]
    public class SCSurvivalModeBatResult : ProtoBuf.IExtensible, ProtoBuf.IProtoObject,LSJiangli,obneto.game.ls.IShareBattleResult
    {
        public SCSurvivalModeBatResult() { }

        /// <summary>
        /// Each field below keeps the same rules: the getter returns a fallback, Specified reports
        /// presence, ShouldSerialize gates writing and Reset returns the field to null.
        /// </summary>
        private int? _nRankIndex;
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name=@"nRankIndex", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int nRankIndex
        {
          // An unset rank reads as 0, which is also what mingci returns, so a missing rank looks
          // like 0 unless nRankIndexSpecified is checked.
          get { return _nRankIndex ?? default(int); }
          set { _nRankIndex = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool nRankIndexSpecified
        {
          get { return _nRankIndex != null; }
          // True on an unset field stores 0, false on a set field clears it, and a request
          // matching the current state does nothing.
          set { if (value == (_nRankIndex == null)) _nRankIndex = value ? this.nRankIndex : (int?)null;}
        }
        private bool ShouldSerializenRankIndex() { return nRankIndexSpecified; }
        public void ResetnRankIndex() { nRankIndexSpecified = false; }

        /// <summary>
        /// Tag 2 here, while killPlayer is tag 5 in the request message; tags are numbered per
        /// message, so the two need not match.
        /// </summary>
        private int? _killPlayer;
        [ProtoBuf.ProtoMember(2, IsRequired=false, Name=@"killPlayer", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int killPlayer
        {
          get { return _killPlayer ?? default(int); }
          set { _killPlayer = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool killPlayerSpecified
        {
          get { return _killPlayer != null; }
          set { if (value == (_killPlayer == null)) _killPlayer = value ? this.killPlayer : (int?)null;}
        }
        private bool ShouldSerializekillPlayer() { return killPlayerSpecified; }
        public void ResetkillPlayer() { killPlayerSpecified = false; }

        private RewardType? _rewardType;
        [ProtoBuf.ProtoMember(3, IsRequired=false, Name=@"rewardType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public RewardType rewardType
        {
          // An unset rewardType reads as RewardType.RewardEmpty, while rewardTypeSpecified still
          // reports false and nothing is written.
          get { return _rewardType ?? RewardType.RewardEmpty; }
          set { _rewardType = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool rewardTypeSpecified
        {
          get { return _rewardType != null; }
          // Setting true on an unset field stores RewardEmpty, the getter's fallback.
          set { if (value == (_rewardType == null)) _rewardType = value ? this.rewardType : (RewardType?)null;}
        }
        private bool ShouldSerializerewardType() { return rewardTypeSpecified; }
        public void ResetrewardType() { rewardTypeSpecified = false; }

        private int? _rewardCount;
        [ProtoBuf.ProtoMember(4, IsRequired=false, Name=@"rewardCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rewardCount
        {
          get { return _rewardCount ?? default(int); }
          set { _rewardCount = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool rewardCountSpecified
        {
          get { return _rewardCount != null; }
          set { if (value == (_rewardCount == null)) _rewardCount = value ? this.rewardCount : (int?)null;}
        }
        private bool ShouldSerializerewardCount() { return rewardCountSpecified; }
        public void ResetrewardCount() { rewardCountSpecified = false; }

        private int? _rewardShortId;
        [ProtoBuf.ProtoMember(5, IsRequired=false, Name=@"rewardShortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int rewardShortId
        {
          get { return _rewardShortId ?? default(int); }
          set { _rewardShortId = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool rewardShortIdSpecified
        {
          get { return _rewardShortId != null; }
          set { if (value == (_rewardShortId == null)) _rewardShortId = value ? this.rewardShortId : (int?)null;}
        }
        private bool ShouldSerializerewardShortId() { return rewardShortIdSpecified; }
        public void ResetrewardShortId() { rewardShortIdSpecified = false; }

        private int? _playerNum;
        [ProtoBuf.ProtoMember(6, IsRequired=false, Name=@"playerNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int playerNum
        {
          get { return _playerNum ?? default(int); }
          set { _playerNum = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool playerNumSpecified
        {
          get { return _playerNum != null; }
          set { if (value == (_playerNum == null)) _playerNum = value ? this.playerNum : (int?)null;}
        }
        private bool ShouldSerializeplayerNum() { return playerNumSpecified; }
        public void ResetplayerNum() { playerNumSpecified = false; }

        /// <summary>
        /// First number shown by fenshu; unset reads as 0.
        /// </summary>
        private int? _chickenScore;
        [ProtoBuf.ProtoMember(7, IsRequired=false, Name=@"chickenScore", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int chickenScore
        {
          get { return _chickenScore ?? default(int); }
          set { _chickenScore = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool chickenScoreSpecified
        {
          get { return _chickenScore != null; }
          set { if (value == (_chickenScore == null)) _chickenScore = value ? this.chickenScore : (int?)null;}
        }
        private bool ShouldSerializechickenScore() { return chickenScoreSpecified; }
        public void ResetchickenScore() { chickenScoreSpecified = false; }

        /// <summary>
        /// Signed: its sign picks the colour in fenshu, and a negative value takes ten bytes on the
        /// wire under TwosComplement.
        /// </summary>
        private int? _chickenScoreAdd;
        [ProtoBuf.ProtoMember(8, IsRequired=false, Name=@"chickenScoreAdd", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int chickenScoreAdd
        {
          get { return _chickenScoreAdd ?? default(int); }
          set { _chickenScoreAdd = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool chickenScoreAddSpecified
        {
          get { return _chickenScoreAdd != null; }
          set { if (value == (_chickenScoreAdd == null)) _chickenScoreAdd = value ? this.chickenScoreAdd : (int?)null;}
        }
        private bool ShouldSerializechickenScoreAdd() { return chickenScoreAddSpecified; }
        public void ResetchickenScoreAdd() { chickenScoreAddSpecified = false; }

        /// <summary>
        /// lastStar and curStar are stored independently; nothing here derives one from the other
        /// or checks their order.
        /// </summary>
        private int? _lastStar;
        [ProtoBuf.ProtoMember(9, IsRequired=false, Name=@"lastStar", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int lastStar
        {
          get { return _lastStar ?? default(int); }
          set { _lastStar = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool lastStarSpecified
        {
          get { return _lastStar != null; }
          set { if (value == (_lastStar == null)) _lastStar = value ? this.lastStar : (int?)null;}
        }
        private bool ShouldSerializelastStar() { return lastStarSpecified; }
        public void ResetlastStar() { lastStarSpecified = false; }

        private int? _curStar;
        [ProtoBuf.ProtoMember(10, IsRequired=false, Name=@"curStar", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int curStar
        {
          get { return _curStar ?? default(int); }
          set { _curStar = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool curStarSpecified
        {
          get { return _curStar != null; }
          set { if (value == (_curStar == null)) _curStar = value ? this.curStar : (int?)null;}
        }
        private bool ShouldSerializecurStar() { return curStarSpecified; }
        public void ResetcurStar() { curStarSpecified = false; }

        /// <summary>
        /// Like the star pair, the ladder pair is two independent fields with no check between
        /// them.
        /// </summary>
        private int? _lastLadderShortId;
        [ProtoBuf.ProtoMember(11, IsRequired=false, Name=@"lastLadderShortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int lastLadderShortId
        {
          get { return _lastLadderShortId ?? default(int); }
          set { _lastLadderShortId = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool lastLadderShortIdSpecified
        {
          get { return _lastLadderShortId != null; }
          set { if (value == (_lastLadderShortId == null)) _lastLadderShortId = value ? this.lastLadderShortId : (int?)null;}
        }
        private bool ShouldSerializelastLadderShortId() { return lastLadderShortIdSpecified; }
        public void ResetlastLadderShortId() { lastLadderShortIdSpecified = false; }

        private int? _curLadderShortId;
        [ProtoBuf.ProtoMember(12, IsRequired=false, Name=@"curLadderShortId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int curLadderShortId
        {
          get { return _curLadderShortId ?? default(int); }
          set { _curLadderShortId = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool curLadderShortIdSpecified
        {
          get { return _curLadderShortId != null; }
          set { if (value == (_curLadderShortId == null)) _curLadderShortId = value ? this.curLadderShortId : (int?)null;}
        }
        private bool ShouldSerializecurLadderShortId() { return curLadderShortIdSpecified; }
        public void ResetcurLadderShortId() { curLadderShortIdSpecified = false; }

        /// <summary>
        /// Tag 13 is the highest used here, so a new field needs an unused tag number; readers
        /// without it keep the field in extensionObject.
        /// </summary>
        private int? _batExtraRewardGoldCount;
        [ProtoBuf.ProtoMember(13, IsRequired=false, Name=@"batExtraRewardGoldCount", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int batExtraRewardGoldCount
        {
          get { return _batExtraRewardGoldCount ?? default(int); }
          set { _batExtraRewardGoldCount = value; }
        }
        [System.ComponentModel.Browsable(false)]
        public bool batExtraRewardGoldCountSpecified
        {
          get { return _batExtraRewardGoldCount != null; }
          set { if (value == (_batExtraRewardGoldCount == null)) _batExtraRewardGoldCount = value ? this.batExtraRewardGoldCount : (int?)null;}
        }
        private bool ShouldSerializebatExtraRewardGoldCount() { return batExtraRewardGoldCountSpecified; }
        public void ResetbatExtraRewardGoldCount() { batExtraRewardGoldCountSpecified = false; }
        #region IExtensible 成员
        
        /// <summary>
        /// Created by protobuf-net when first needed, to keep fields with undeclared tags across a
        /// read and re-write.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
    
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
        #endregion
        
        #region  ProtoBuf扩展

        public uint p_msgId
        {
            // Fixed id for this message type, distinct from the request message's id.
            get{ return 2584456947; }
        }

        public ProtoBuf.ProtoType p_protoType
        {
            // SC marks the direction opposite to the request's CS.
            get{ return ProtoBuf.ProtoType.SC; }
        }

        public string p_typeName
        {
            get{ return @"SCSurvivalModeBatResult"; }
        }
        public System.Type p_type
        {
            get{ return p_cacheType; }
        }

        /// <summary>
        /// p_type returns this static value, so every instance reports the same Type without
        /// calling GetType.
        /// </summary>
        public static System.Type p_cacheType = typeof(SCSurvivalModeBatResult);
        
        #endregion
        
              /// <summary>
              /// Computed on each read and never serialized; with both fields unset it gives
              /// 0([00ff00]+0[-]).
              /// </summary>
              public string fenshu
        {
            get
            {
                // Zero counts as a gain, so a chickenScoreAdd of 0 prints +0 in green.
                if (chickenScoreAdd >= 0)
                {
                    // The + is written here because Format prints no sign for positives: score 120
                    // and add 15 give 120([00ff00]+15[-]), where [00ff00] opens a hex colour tag
                    // and [-] closes it.
                    return string.Format("{0}([00ff00]+{1}[-])", chickenScore, chickenScoreAdd);
                }
                else
                {
                    // No + here, since the minus comes from the number itself: score 120 and add
                    // -8 give 120([ff0000]-8[-]).
                    return string.Format("{0}([ff0000]{1}[-])", chickenScore, chickenScoreAdd);
                }
            }
        }

        /// <summary>
        /// Builds a new empty list on every read, so items added to it are lost and two reads never
        /// return the same instance.
        /// </summary>
        public System.Collections.Generic.List<obneto.game.model.IBattleHonor> honors
        {
            get { return new System.Collections.Generic.List<obneto.game.model.IBattleHonor>(); }
        }

        public bool isChiji
        {
            // Constant true for every instance, whatever the fields hold.
            get { return true; }
        }

        public int mingci
        {
            // Returns nRankIndex unchanged, including 0 when the rank is unset.
            get { return nRankIndex; }
        }
    }
}

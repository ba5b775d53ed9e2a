using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Rank response; only the list of RankType is filled.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRankInfoMessage")]
    public class ResRankInfoMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields for round-tripping.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to the default is never written, so
        /// receivers depend on this initializer.
        /// </summary>
        private Protos_Rank _msgID = Protos_Rank.ResRankInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Zero is not written, so a missing RankType reads as 0.
        /// </summary>
        private int _RankType;
        /// <summary>
        /// Each list is readonly and never null. Decoding appends into these instances, and callers
        /// fill them through Add.
        /// </summary>
        private readonly List<LevelRank> _q_LevelRank = new List<LevelRank>();
        private readonly List<MoneyRank> _q_MoneyRank = new List<MoneyRank>();
        private readonly List<PowerRank> _q_powerRank = new List<PowerRank>();
        private readonly List<SociatyRank> _q_SociatyRank = new List<SociatyRank>();
        private readonly List<AreanRank> _q_AreanRank = new List<AreanRank>();
        private readonly List<SweepRank> _q_SweepRank = new List<SweepRank>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 5 to 10 each carry one rank list. Renumbering any of them sends entries into the
        /// wrong list.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Rank.ResRankInfo)]
        public Protos_Rank msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }
            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }
            set
            {
                this._sendTo = value;
            }
        }

        /// <summary>
        /// A RANKTYPE value.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="RankType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RankType
        {
            get
            {
                return this._RankType;
            }
            set
            {
                this._RankType = value;
            }
        }

        /// <summary>
        /// Only the list matching RankType is expected to hold items. The empty lists write nothing
        /// on the wire, so the other lists cost nothing.
        /// </summary>
        [ProtoMember(5, Name="q_LevelRank", DataFormat=DataFormat.Default)]
        public List<LevelRank> q_LevelRank
        {
            get
            {
                return this._q_LevelRank;
            }
        }

        [ProtoMember(6, Name="q_MoneyRank", DataFormat=DataFormat.Default)]
        public List<MoneyRank> q_MoneyRank
        {
            get
            {
                return this._q_MoneyRank;
            }
        }

        [ProtoMember(7, Name="q_powerRank", DataFormat=DataFormat.Default)]
        public List<PowerRank> q_powerRank
        {
            get
            {
                return this._q_powerRank;
            }
        }

        [ProtoMember(8, Name="q_SociatyRank", DataFormat=DataFormat.Default)]
        public List<SociatyRank> q_SociatyRank
        {
            get
            {
                return this._q_SociatyRank;
            }
        }

        [ProtoMember(9, Name="q_AreanRank", DataFormat=DataFormat.Default)]
        public List<AreanRank> q_AreanRank
        {
            get
            {
                return this._q_AreanRank;
            }
        }

        [ProtoMember(10, Name="q_SweepRank", DataFormat=DataFormat.Default)]
        public List<SweepRank> q_SweepRank
        {
            get
            {
                return this._q_SweepRank;
            }
        }
    }
}

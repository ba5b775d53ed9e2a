using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Arena push at the end of a fight.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAreanEndMessage")]
    public class ResAreanEndMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The member is spelled ResAreanEnd and must match the DefaultValue on tag 1 exactly.
        /// </summary>
        private Protos_Arena _msgID = Protos_Arena.ResAreanEnd;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Zero is not written, so result 0 and a missing result read the same.
        /// </summary>
        private int _ResultType;
        /// <summary>
        /// Zero is omitted and reads back as 0.
        /// </summary>
        private int _CurRank;
        /// <summary>
        /// Readonly and never null. Reading into an existing instance appends to it rather than
        /// replacing it.
        /// </summary>
        private readonly List<RewardGoods> _Reward = new List<RewardGoods>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Arena.ResAreanEnd)]
        public Protos_Arena msgID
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

        [ProtoMember(4, IsRequired=false, Name="ResultType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ResultType
        {
            get
            {
                return this._ResultType;
            }
            set
            {
                this._ResultType = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="CurRank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int CurRank
        {
            get
            {
                return this._CurRank;
            }
            set
            {
                this._CurRank = value;
            }
        }

        /// <summary>
        /// No setter, so the list is filled in place. Each reward is its own tag-6 entry, in order,
        /// and an empty list sends nothing.
        /// </summary>
        [ProtoMember(6, Name="Reward", DataFormat=DataFormat.Default)]
        public List<RewardGoods> Reward
        {
            get
            {
                return this._Reward;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone push with the world boss damage ranking.
    /// </summary>
    [Serializable, ProtoContract(Name="ResWorldBossHurtRankMessage")]
    public class ResWorldBossHurtRankMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Same value as the DefaultValue on msgID, because an id equal to its default is never
        /// sent and the reader keeps this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResWorldBossHurtRank;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Repeated entries decode in the order sent, so any ranking order comes from the sender.
        /// Decoding appends to the existing list rather than replacing it.
        /// </summary>
        private readonly List<WorldBossHurt> _bossHurtRank = new List<WorldBossHurt>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResWorldBossHurtRank)]
        public Protos_Zone msgID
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

        [ProtoMember(4, Name="bossHurtRank", DataFormat=DataFormat.Default)]
        public List<WorldBossHurt> bossHurtRank
        {
            get
            {
                return this._bossHurtRank;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task response with the player's reputations.
    /// </summary>
    [Serializable, ProtoContract(Name="ResReputationInfoMessage")]
    public class ResReputationInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Task _msgID = Protos_Task.ResReputationInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Never null. Entries are appended in wire order on read, so merging into an instance that
        /// already holds entries adds to them rather than replacing them.
        /// </summary>
        private readonly List<ReputationInfo> _infos = new List<ReputationInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResReputationInfo)]
        public Protos_Task msgID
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
        /// Get-only: the reader fills the existing list, so no setter is needed.
        /// </summary>
        [ProtoMember(4, Name="infos", DataFormat=DataFormat.Default)]
        public List<ReputationInfo> infos
        {
            get
            {
                return this._infos;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Business response with the group-buy progress.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTeamBuyingMessage")]
    public class ResTeamBuyingMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID, since an equal value is skipped on send.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ResTeamBuying;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and created here, so infos is never null; decoded entries are appended in wire
        /// order.
        /// </summary>
        private readonly List<TeamBuyInfo> _infos = new List<TeamBuyInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ResTeamBuying)]
        public Protos_Business msgID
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
        /// Getter only: the list is filled in place on decode. An empty list writes no bytes at
        /// all.
        /// </summary>
        [ProtoMember(4, Name="infos", DataFormat=DataFormat.Default)]
        public List<TeamBuyInfo> infos
        {
            get
            {
                return this._infos;
            }
        }
    }
}

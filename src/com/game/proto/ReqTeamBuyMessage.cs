using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "team buy", id 881204 (Protos_Business.ReqTeamBuy).
    /// Payload from tag 4: bID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqTeamBuyMessage")]
    public class ReqTeamBuyMessage : IExtensible
    {
        /// <summary>
        /// Same value as the DefaultValue below, so an unchanged msgID is not written and still
        /// reads back as ReqTeamBuy.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ReqTeamBuy;
        private long _sendFrom;
        private long _sendTo;
        private int _bID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ReqTeamBuy)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// bID is the only payload field. A value of 0 equals its default and sends no bytes for
        /// tag 4, so the receiver cannot tell 0 from an unset value.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="bID", DataFormat=DataFormat.TwosComplement)]
        public int bID
        {
            get
            {
                return this._bID;
            }
            set
            {
                this._bID = value;
            }
        }

        /// <summary>
        /// Created on demand to hold unknown fields, so they round-trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "reputation info", id 123209 (Protos_Task.ReqReputationInfo).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqReputationInfoMessage")]
    public class ReqReputationInfoMessage : IExtensible
    {
        /// <summary>
        /// The initializer must equal the DefaultValue on msgID. protobuf-net omits tag 1 when the
        /// value matches, and a reader that finds no tag 1 keeps this initializer instead.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ReqReputationInfo;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ReqReputationInfo)]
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
        /// Holds fields with unknown tags read from the wire, so reserializing this instance writes
        /// them back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

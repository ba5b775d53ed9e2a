using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// VIP response with the transports left.
    /// </summary>
    [Serializable, ProtoContract(Name="ResViptransmitMessage")]
    public class ResViptransmitMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID. A default id is not written, so the receiver
        /// relies on this initializer.
        /// </summary>
        private Protos_VIP _msgID = Protos_VIP.ResViptransmit;
        private long _sendFrom;
        private long _sendTo;
        private int _times;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_VIP.ResViptransmit)]
        public Protos_VIP msgID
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
        /// A times of 0 is skipped on send, so zero and a missing field both read as 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="times", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int times
        {
            get
            {
                return this._times;
            }
            set
            {
                this._times = value;
            }
        }
    }
}

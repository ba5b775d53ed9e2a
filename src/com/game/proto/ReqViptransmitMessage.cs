using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "viptransmit", id 840206 (Protos_VIP.ReqViptransmit).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqViptransmitMessage")]
    public class ReqViptransmitMessage : IExtensible
    {
        /// <summary>
        /// Header-only message. The initializer must match the DefaultValue, because an id equal to
        /// the default is skipped on write and the reader restores it from here. An all-default
        /// instance is zero bytes.
        /// </summary>
        private Protos_VIP _msgID = Protos_VIP.ReqViptransmit;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_VIP.ReqViptransmit)]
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
        /// Stores unrecognised fields for the next serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

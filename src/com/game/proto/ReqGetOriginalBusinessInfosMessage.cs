using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "get original business infos", id 881206 (Protos_Business.ReqGetOriginalBusiness).
    /// Payload from tag 4: platform.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGetOriginalBusinessInfosMessage")]
    public class ReqGetOriginalBusinessInfosMessage : IExtensible
    {
        /// <summary>
        /// Keep this equal to the DefaultValue attribute below. If the two differ, a msgID equal to
        /// the DefaultValue is not sent and arrives as this initializer instead.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ReqGetOriginalBusiness;
        private long _sendFrom;
        private long _sendTo;
        private int _platform;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ReqGetOriginalBusiness)]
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
        /// TwosComplement writes a negative int as a 10-byte varint. Switching to ZigZag would
        /// change the wire format for both ends.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="platform", DataFormat=DataFormat.TwosComplement)]
        public int platform
        {
            get
            {
                return this._platform;
            }
            set
            {
                this._platform = value;
            }
        }

        /// <summary>
        /// The unknown-field store is created lazily, only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "zone cancel signup", id 128103 (Protos_Zone.ReqZoneCancelSignup).
    /// Payload from tag 4: zoneApplyId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqZoneCancelSignupMessage")]
    public class ReqZoneCancelSignupMessage : IExtensible
    {
        /// <summary>
        /// Same value as the msgID DefaultValue. The default is not written, and the reader falls
        /// back on this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqZoneCancelSignup;
        private long _sendFrom;
        private long _sendTo;
        private long _zoneApplyId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqZoneCancelSignup)]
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
        /// zoneApplyId is 64-bit at tag 4. A value of 0 is omitted, so the receiver cannot tell it
        /// from an unset id. A negative value takes ten bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="zoneApplyId", DataFormat=DataFormat.TwosComplement)]
        public long zoneApplyId
        {
            get
            {
                return this._zoneApplyId;
            }
            set
            {
                this._zoneApplyId = value;
            }
        }

        /// <summary>
        /// Keeps unrecognised fields for re-serializing.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "heart beat", id 100210 (Protos_Login.ReqHeartBeat).
    /// Payload from tag 4: dwTime.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqHeartBeatMessage")]
    public class ReqHeartBeatMessage : IExtensible
    {
        /// <summary>
        /// Same value as the DefaultValue on msgID. The id is skipped on the wire and restored from
        /// this initializer.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqHeartBeat;
        private long _sendFrom;
        private long _sendTo;
        private long _dwTime;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqHeartBeat)]
        public Protos_Login msgID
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
        /// Varint long: a zero dwTime is the default and is not sent, and a negative value takes
        /// ten bytes.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="dwTime", DataFormat=DataFormat.TwosComplement)]
        public long dwTime
        {
            get
            {
                return this._dwTime;
            }
            set
            {
                this._dwTime = value;
            }
        }

        /// <summary>
        /// Unknown fields from the wire are held here and written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

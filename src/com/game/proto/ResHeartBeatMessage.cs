using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Login response to a heartbeat; sendTo carries the time the request was sent.
    /// </summary>
    [Serializable, ProtoContract(Name="ResHeartBeatMessage")]
    public class ResHeartBeatMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Login _msgID = Protos_Login.ResHeartBeat;
        private long _sendFrom;
        /// <summary>
        /// Per the class summary, this carries the time the request was sent, not a target id. It
        /// is echoed back alongside the server time.
        /// </summary>
        private long _sendTo;
        /// <summary>
        /// Server time. A value of 0 is the default and is never written, so a reply reading 0 had
        /// no time set.
        /// </summary>
        private long _dwTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Field 1 must keep this default in step with the _msgID initializer, since the default is
        /// not sent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ResHeartBeat)]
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
        /// Server time.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="dwTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
    }
}

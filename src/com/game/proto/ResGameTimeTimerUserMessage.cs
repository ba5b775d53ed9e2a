using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Login push with the server time.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGameTimeTimerUserMessage")]
    public class ResGameTimeTimerUserMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue, so msgID is not sent and an absent tag 1 reads as
        /// ResGameTimeTimerUser.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ResGameTimeTimerUser;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// GameTime is a long, so large time values fit. 0 is the default and is not written, so a
        /// missing tag 4 reads as 0.
        /// </summary>
        private long _GameTime;

        /// <summary>
        /// Unknown tags are held here and survive a read and write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ResGameTimeTimerUser)]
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
        /// The tag number, not the name, identifies this field on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="GameTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long GameTime
        {
            get
            {
                return this._GameTime;
            }
            set
            {
                this._GameTime = value;
            }
        }
    }
}

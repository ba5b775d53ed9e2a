using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Login response: the role could not be created.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCreateCharacterFailedMessage")]
    public class ResCreateCharacterFailedMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields whose tags this class does not declare, so they survive when the message is
        /// read and written again.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Login _msgID = Protos_Login.ResCreateCharacterFailed;
        private long _sendFrom;
        private long _sendTo;
        private ServerRespone _reason;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// This matches the field initializer, so the ID is left off the wire and a message without
        /// tag 1 still reads back as ResCreateCharacterFailed.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ResCreateCharacterFailed)]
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
        /// The tag number, not the member name, identifies this field on the wire. Renumbering it
        /// breaks every peer built from the same schema.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement)]
        public ServerRespone reason
        {
            get
            {
                return this._reason;
            }
            set
            {
                this._reason = value;
            }
        }
    }
}

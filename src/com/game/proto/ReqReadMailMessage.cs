using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "read mail", id 820219 (Protos_Mail.ReqReadMail).
    /// Payload from tag 4: mailID, mailType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqReadMailMessage")]
    public class ReqReadMailMessage : IExtensible
    {
        /// <summary>
        /// Kept in step with the DefaultValue on msgID. A value equal to the default is not
        /// written, and the receiver restores it from its initializer.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ReqReadMail;
        private long _sendFrom;
        private long _sendTo;
        private long _mailID;
        private int _mailType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ReqReadMail)]
        public Protos_Mail msgID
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
        /// mailID and mailType are omitted when zero, so a zero id or type and a missing one decode
        /// identically.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="mailID", DataFormat=DataFormat.TwosComplement)]
        public long mailID
        {
            get
            {
                return this._mailID;
            }
            set
            {
                this._mailID = value;
            }
        }

        /// <summary>
        /// A mailType of 1 goes out as 0x28 0x01. A negative type would take ten varint bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="mailType", DataFormat=DataFormat.TwosComplement)]
        public int mailType
        {
            get
            {
                return this._mailType;
            }
            set
            {
                this._mailType = value;
            }
        }

        /// <summary>
        /// Retains unrecognised fields across decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mail response with the whole mailbox.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMailListMessage")]
    public class ResMailListMessage : IExtensible
    {
        /// <summary>
        /// Holds fields whose tags this class does not declare, so they are written back when the
        /// message is encoded again.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Mail _msgID = Protos_Mail.ResMailList;
        private long _sendFrom;
        private long _sendTo;
        private readonly List<MailItem> _mailList = new List<MailItem>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ResMailList)]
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

        /// <summary>
        /// Zero is the default and is not sent, so a reader cannot tell a zero sendFrom from a
        /// missing one.
        /// </summary>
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
        /// Never null, and an empty mailbox decodes as zero entries. Decoding into a filled
        /// instance appends, so 5 old mails plus 5 decoded become 10.
        /// </summary>
        [ProtoMember(4, Name="mailList", DataFormat=DataFormat.Default)]
        public List<MailItem> mailList
        {
            get
            {
                return this._mailList;
            }
        }
    }
}

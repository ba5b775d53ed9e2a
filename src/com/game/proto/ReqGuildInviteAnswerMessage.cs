using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild invite answer", id 812215 (Protos_Chat.ReqGuildInviteAnswer).
    /// Payload from tag 4: answer, guildid, inviterID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildInviteAnswerMessage")]
    public class ReqGuildInviteAnswerMessage : IExtensible
    {
        /// <summary>
        /// Must equal msgID's DefaultValue. A member at its default is not written, so the reader
        /// keeps this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildInviteAnswer;
        private long _sendFrom;
        private long _sendTo;
        private bool _answer;
        private long _guildid;
        private long _inviterID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildInviteAnswer)]
        public Protos_Chat msgID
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
        /// Tags 1 to 3 are the shared header. The tag number, not the property name, identifies the
        /// field on the wire.
        /// </summary>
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
        /// An answer of false is not written, and the absent field reads back as false. True goes
        /// as the single varint byte 1.
        /// </summary>
        [DefaultValue(false), ProtoMember(4, IsRequired=false, Name="answer", DataFormat=DataFormat.TwosComplement)]
        public bool answer
        {
            get
            {
                return this._answer;
            }
            set
            {
                this._answer = value;
            }
        }

        /// <summary>
        /// A guildid or inviterID of 0 is omitted and reads back as 0, which cannot be told apart
        /// from unset.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="guildid", DataFormat=DataFormat.TwosComplement)]
        public long guildid
        {
            get
            {
                return this._guildid;
            }
            set
            {
                this._guildid = value;
            }
        }

        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="inviterID", DataFormat=DataFormat.TwosComplement)]
        public long inviterID
        {
            get
            {
                return this._inviterID;
            }
            set
            {
                this._inviterID = value;
            }
        }

        /// <summary>
        /// Unknown fields are kept here so newer fields survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

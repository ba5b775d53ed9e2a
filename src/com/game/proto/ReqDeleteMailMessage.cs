using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "delete mail", id 820220 (Protos_Mail.ReqDeleteMail).
    /// Payload from tag 4: delType, mailType, mailID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqDeleteMailMessage")]
    public class ReqDeleteMailMessage : IExtensible
    {
        /// <summary>
        /// Must equal the msgID DefaultValue, since a missing tag 1 leaves this value.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ReqDeleteMail;
        private long _sendFrom;
        private long _sendTo;
        private int _delType;
        private int _mailType;
        /// <summary>
        /// The list has no setter, so protobuf-net adds decoded ids to it. Decoding into a reused
        /// instance appends to the existing ids, and duplicates are kept.
        /// </summary>
        private readonly List<long> _mailID = new List<long>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ReqDeleteMail)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="delType", DataFormat=DataFormat.TwosComplement)]
        public int delType
        {
            get
            {
                return this._delType;
            }
            set
            {
                this._delType = value;
            }
        }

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
        /// The list is not packed, so every id is written with its own tag 6 key. An empty list
        /// writes nothing, so zero ids and an absent field look the same.
        /// </summary>
        [ProtoMember(6, Name="mailID", DataFormat=DataFormat.TwosComplement)]
        public List<long> mailID
        {
            get
            {
                return this._mailID;
            }
        }

        /// <summary>
        /// Stores unknown tags so they are re-encoded.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mail response: mails were deleted.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRecoedDeleteMailMessage")]
    public class ResRecoedDeleteMailMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields so they survive a read and a rewrite.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. The default is never written, so receivers rely on
        /// this initializer.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ResRecoedDeleteMail;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A delType of 0 is not written and matches none of the values 1 to 3.
        /// </summary>
        private int _delType;
        /// <summary>
        /// mailType matters for delType 1 and 2. mailID matters only for delType 3.
        /// </summary>
        private int _mailType;
        /// <summary>
        /// Zero is the default and is not written, so a missing mailID reads as 0.
        /// </summary>
        private long _mailID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags are fixed by the server's schema. Reordering them misreads deletions.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ResRecoedDeleteMail)]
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
        /// 1 all of mailType, 2 read ones of mailType, 3 the one mailID.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="delType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(5, IsRequired=false, Name="mailType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(6, IsRequired=false, Name="mailID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
    }
}

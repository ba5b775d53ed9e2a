using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "send mail", id 820218 (Protos_Mail.ReqSendMail).
    /// Payload from tag 4: sendPlayerID, targetName, mailTitle, mainInfo.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSendMailMessage")]
    public class ReqSendMailMessage : IExtensible
    {
        private Protos_Mail _msgID = Protos_Mail.ReqSendMail;
        private long _sendFrom;
        private long _sendTo;
        private long _sendPlayerID;
        /// <summary>
        /// All three strings start as "" to match their DefaultValue(""). An empty or unset one is
        /// not written, and the reader fills the gap with "" instead of null.
        /// </summary>
        private string _targetName = "";
        private string _mailTitle = "";
        private string _mainInfo = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ReqSendMail)]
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
        /// sendPlayerID at tag 4 and sendFrom at tag 2 are separate longs, and nothing here keeps
        /// them equal.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="sendPlayerID", DataFormat=DataFormat.TwosComplement)]
        public long sendPlayerID
        {
            get
            {
                return this._sendPlayerID;
            }
            set
            {
                this._sendPlayerID = value;
            }
        }

        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="targetName", DataFormat=DataFormat.Default)]
        public string targetName
        {
            get
            {
                return this._targetName;
            }
            set
            {
                this._targetName = value;
            }
        }

        [DefaultValue(""), ProtoMember(6, IsRequired=false, Name="mailTitle", DataFormat=DataFormat.Default)]
        public string mailTitle
        {
            get
            {
                return this._mailTitle;
            }
            set
            {
                this._mailTitle = value;
            }
        }

        /// <summary>
        /// Key is (7 &lt;&lt; 3) | 2 = 58. The length prefix counts UTF-8 bytes, not chars: a
        /// 200-byte mainInfo costs 1 key byte, 2 length bytes and 200 data bytes, 203 in all.
        /// </summary>
        [DefaultValue(""), ProtoMember(7, IsRequired=false, Name="mainInfo", DataFormat=DataFormat.Default)]
        public string mainInfo
        {
            get
            {
                return this._mainInfo;
            }
            set
            {
                this._mainInfo = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

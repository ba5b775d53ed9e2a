using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "chat", id 800208 (Protos_Chat.ReqChat).
    /// Payload from tag 4: chatType, content, sendToPlayerName, goodsid, goodsModelid.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqChatMessage")]
    public class ReqChatMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue(Protos_Chat.ReqChat). The id is therefore left off the wire and
        /// taken from the reader's initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqChat;
        private long _sendFrom;
        private long _sendTo;
        private int _chatType;
        /// <summary>
        /// Both strings start as "" to match DefaultValue(""). An empty string is then omitted
        /// rather than written as a zero-length field, and the getters return "" rather than null
        /// when nothing was set.
        /// </summary>
        private string _content = "";
        private string _sendToPlayerName = "";
        private long _goodsid;
        private int _goodsModelid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqChat)]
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
        /// Payload tags 4-8 follow the shared 1-3 header. Their numbers must not change or the peer
        /// decodes the wrong fields. A chatType of 0 is not sent.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="chatType", DataFormat=DataFormat.TwosComplement)]
        public int chatType
        {
            get
            {
                return this._chatType;
            }
            set
            {
                this._chatType = value;
            }
        }

        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="content", DataFormat=DataFormat.Default)]
        public string content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._content = value;
            }
        }

        [DefaultValue(""), ProtoMember(6, IsRequired=false, Name="sendToPlayerName", DataFormat=DataFormat.Default)]
        public string sendToPlayerName
        {
            get
            {
                return this._sendToPlayerName;
            }
            set
            {
                this._sendToPlayerName = value;
            }
        }

        /// <summary>
        /// goodsid is a long while goodsModelid at tag 8 is an int. Both are varints, but narrowing
        /// goodsid would truncate values above int range. Either one at 0 is omitted.
        /// </summary>
        [DefaultValue(0L), ProtoMember(7, IsRequired=false, Name="goodsid", DataFormat=DataFormat.TwosComplement)]
        public long goodsid
        {
            get
            {
                return this._goodsid;
            }
            set
            {
                this._goodsid = value;
            }
        }

        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="goodsModelid", DataFormat=DataFormat.TwosComplement)]
        public int goodsModelid
        {
            get
            {
                return this._goodsModelid;
            }
            set
            {
                this._goodsModelid = value;
            }
        }

        /// <summary>
        /// Unknown tags are preserved here and emitted again on serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "mail goods", id 820221 (Protos_Mail.ReqMailGoods).
    /// Payload from tag 4: mailID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqMailGoodsMessage")]
    public class ReqMailGoodsMessage : IExtensible
    {
        /// <summary>
        /// Keep this equal to the msgID DefaultValue, because a member matching its DefaultValue is
        /// not written to the wire.
        /// </summary>
        private Protos_Mail _msgID = Protos_Mail.ReqMailGoods;
        private long _sendFrom;
        private long _sendTo;
        private long _mailID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Mail.ReqMailGoods)]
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
        /// mailID is a long, unlike the int payloads nearby. Narrowing it to int would lose ids
        /// above 2,147,483,647. An id of 0 is omitted on the wire, so a real mail cannot rely on
        /// it.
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

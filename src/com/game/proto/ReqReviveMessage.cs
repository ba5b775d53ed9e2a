using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "revive", id 300203 (Protos_Fight.ReqRevive).
    /// Payload from tag 4: reviveType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqReviveMessage")]
    public class ReqReviveMessage : IExtensible
    {
        private Protos_Fight _msgID = Protos_Fight.ReqRevive;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// reviveType defaults to 0 both here and in DefaultValue, so a 0 is never sent. An absent
        /// tag 4 reads back as 0, and the receiver cannot tell "sent 0" from "not sent".
        /// </summary>
        private int _reviveType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ReqRevive)]
        public Protos_Fight msgID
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
        /// TwosComplement is a plain varint. A negative reviveType such as -1 costs 10 bytes, while
        /// 0 to 127 cost 1.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="reviveType", DataFormat=DataFormat.TwosComplement)]
        public int reviveType
        {
            get
            {
                return this._reviveType;
            }
            set
            {
                this._reviveType = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

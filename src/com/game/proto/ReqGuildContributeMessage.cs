using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild contribute", id 812216 (Protos_Chat.ReqGuildContribute).
    /// Payload from tag 4: memberId, type, num.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildContributeMessage")]
    public class ReqGuildContributeMessage : IExtensible
    {
        /// <summary>
        /// Must equal msgID's DefaultValue. A member at its default is not written, and the
        /// receiver keeps this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildContribute;
        private long _sendFrom;
        private long _sendTo;
        private long _memberId;
        private int _type;
        private int _num;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildContribute)]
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
        /// Tags 4 to 6 carry the payload. The tag number, not the property name, identifies each
        /// field on the wire.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="memberId", DataFormat=DataFormat.TwosComplement)]
        public long memberId
        {
            get
            {
                return this._memberId;
            }
            set
            {
                this._memberId = value;
            }
        }

        /// <summary>
        /// A type or num of 0 is not sent and reads back as 0, which cannot be told apart from an
        /// unset field.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// A negative num is still encoded, as a 10-byte varint.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement)]
        public int num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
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

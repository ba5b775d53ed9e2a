using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "get welfare", id 777208 (Protos_Welfare.ReqGetWelfare).
    /// Payload from tag 4: type, dayID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGetWelfareMessage")]
    public class ReqGetWelfareMessage : IExtensible
    {
        /// <summary>
        /// Must equal msgID's DefaultValue. A member equal to its default is left off the wire, and
        /// the reader keeps this initializer.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ReqGetWelfare;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private int _dayID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ReqGetWelfare)]
        public Protos_Welfare msgID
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
        /// Tags 4 and 5 carry this message's payload. Keep the numbers fixed, because the tag, not
        /// the property name, identifies a field on the wire.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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
        /// A dayID of 0 is not sent; the receiver sees the field as absent and gets 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="dayID", DataFormat=DataFormat.TwosComplement)]
        public int dayID
        {
            get
            {
                return this._dayID;
            }
            set
            {
                this._dayID = value;
            }
        }

        /// <summary>
        /// Unknown fields are kept here so they are not lost when the message is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "continuous welfare", id 777206 (Protos_Welfare.ReqContinuousWelfare).
    /// Payload from tag 4: typeID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqContinuousWelfareMessage")]
    public class ReqContinuousWelfareMessage : IExtensible
    {
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. protobuf-net leaves a missing field as
        /// constructed, so a decoded message reports ReqContinuousWelfare only because of this
        /// initializer.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ReqContinuousWelfare;
        private long _sendFrom;
        private long _sendTo;
        private int _typeID;
        private IExtension extensionObject;

        /// <summary>
        /// Not required and equal to its DefaultValue, so tag 1 is left out of the encoded bytes by
        /// default.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ReqContinuousWelfare)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="typeID", DataFormat=DataFormat.TwosComplement)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        /// <summary>
        /// Keeps fields with unknown tags so they survive decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: a roll was taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRollMessage")]
    public class ResRollMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. An unchanged id is not written, and a reader
        /// restores it from here.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResRoll;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// goodsID is the only payload. When it is 0 and the header fields are default, the whole
        /// message serializes to zero bytes.
        /// </summary>
        private long _goodsID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResRoll)]
        public Protos_Data msgID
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
        /// Varint encoding: a negative goodsID costs 10 bytes on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="goodsID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long goodsID
        {
            get
            {
                return this._goodsID;
            }
            set
            {
                this._goodsID = value;
            }
        }
    }
}

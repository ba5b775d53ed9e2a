using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "roll", id 255231 (Protos_Data.ReqRoll).
    /// Payload from tag 4: rollsID, goodsID, giveUp.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRollMessage")]
    public class ReqRollMessage : IExtensible
    {
        private Protos_Data _msgID = Protos_Data.ReqRoll;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// rollsID and goodsID are 64-bit varints. An id of 1,000,000 takes 3 bytes, and a negative
        /// id always takes 10.
        /// </summary>
        private long _rollsID;
        private long _goodsID;
        /// <summary>
        /// giveUp false is the default and is not written. true goes out as tag 6 key 48 followed
        /// by varint 1, two bytes in all.
        /// </summary>
        private bool _giveUp;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqRoll)]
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

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="rollsID", DataFormat=DataFormat.TwosComplement)]
        public long rollsID
        {
            get
            {
                return this._rollsID;
            }
            set
            {
                this._rollsID = value;
            }
        }

        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="goodsID", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// TwosComplement on a bool only selects the varint encoding; the value is still 0 or 1 on
        /// the wire.
        /// </summary>
        [DefaultValue(false), ProtoMember(6, IsRequired=false, Name="giveUp", DataFormat=DataFormat.TwosComplement)]
        public bool giveUp
        {
            get
            {
                return this._giveUp;
            }
            set
            {
                this._giveUp = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Bag response to using goods.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerUseGoodMessage")]
    public class ResPlayerUseGoodMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this class does not declare so they round-trip. It is created only when
        /// createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. A matching value is not sent, so the receiver
        /// relies on this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerUseGood;
        private long _sendFrom;
        private long _sendTo;
        private long _PlayerID;
        private int _ModelID;
        private int _Result;
        private long _UseTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerUseGood)]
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
        /// The capitalised Name matches the property, but only tag 4 goes over the wire, so the
        /// casing does not matter to peers.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="PlayerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long PlayerID
        {
            get
            {
                return this._PlayerID;
            }
            set
            {
                this._PlayerID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="ModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ModelID
        {
            get
            {
                return this._ModelID;
            }
            set
            {
                this._ModelID = value;
            }
        }

        /// <summary>
        /// The result codes are not defined in this class. A Result of 0 is the default and is
        /// never sent, so a reader sees 0 whether it was sent or not.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="Result", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Result
        {
            get
            {
                return this._Result;
            }
            set
            {
                this._Result = value;
            }
        }

        /// <summary>
        /// A long varint under tag byte 0x38. A value of 1,000,000 takes three bytes after the tag,
        /// and a negative value takes ten.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="UseTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long UseTime
        {
            get
            {
                return this._UseTime;
            }
            set
            {
                this._UseTime = value;
            }
        }
    }
}

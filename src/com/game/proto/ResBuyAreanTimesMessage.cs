using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Arena response to buying fights.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBuyAreanTimesMessage")]
    public class ResBuyAreanTimesMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. protobuf-net omits the default, so this
        /// initializer gives it back on read.
        /// </summary>
        private Protos_Arena _msgID = Protos_Arena.ResBuyAreanTimes;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// 0 is the default and is not written. A player with no fights left gets no tag 4 and
        /// reads 0.
        /// </summary>
        private int _LastFightNum;
        /// <summary>
        /// The same applies: a count of 0 is absent on the wire and reads back as 0.
        /// </summary>
        private int _buyCount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Arena.ResBuyAreanTimes)]
        public Protos_Arena msgID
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

        [ProtoMember(4, IsRequired=false, Name="LastFightNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int LastFightNum
        {
            get
            {
                return this._LastFightNum;
            }
            set
            {
                this._LastFightNum = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="buyCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buyCount
        {
            get
            {
                return this._buyCount;
            }
            set
            {
                this._buyCount = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a player died.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerDieMessage")]
    public class ResPlayerDieMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. An id matching the default is omitted, and the
        /// reader keeps this initializer.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResPlayerDie;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _killerType;
        private long _killer;
        private int _diamondNum;
        private int _roseNum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResPlayerDie)]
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

        [ProtoMember(4, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// 1 when a player killed.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="killerType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int killerType
        {
            // 0 is not written, so an absent killerType and a sent 0 read back the same.
            get
            {
                return this._killerType;
            }
            set
            {
                this._killerType = value;
            }
        }

        /// <summary>
        /// 64-bit varint, up to 10 bytes. For example an id of 1,000,000 takes 3 bytes, and 0 takes
        /// none because it is omitted.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="killer", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long killer
        {
            get
            {
                return this._killer;
            }
            set
            {
                this._killer = value;
            }
        }

        /// <summary>
        /// Diamonds a revive on the spot costs.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="diamondNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int diamondNum
        {
            // A cost of 0 is omitted on the wire and reads back as 0 from the field default.
            get
            {
                return this._diamondNum;
            }
            set
            {
                this._diamondNum = value;
            }
        }

        /// <summary>
        /// Like diamondNum, 0 is not written, and a missing field leaves roseNum at 0.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="roseNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int roseNum
        {
            get
            {
                return this._roseNum;
            }
            set
            {
                this._roseNum = value;
            }
        }
    }
}

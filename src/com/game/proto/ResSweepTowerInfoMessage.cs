using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response with the tower sweep state.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSweepTowerInfoMessage")]
    public class ResSweepTowerInfoMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResSweepTowerInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The three counters default to 0, which is never written. A receiver reads 0 alike for an
        /// unset and an absent value.
        /// </summary>
        private int _passNum;
        private int _sweepedNum;
        private int _rankFirst;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResSweepTowerInfo)]
        public Protos_Zone msgID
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

        [ProtoMember(4, IsRequired=false, Name="passNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int passNum
        {
            get
            {
                return this._passNum;
            }
            set
            {
                this._passNum = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="sweepedNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int sweepedNum
        {
            get
            {
                return this._sweepedNum;
            }
            set
            {
                this._sweepedNum = value;
            }
        }

        /// <summary>
        /// A value of 0 is not written and decodes as 0.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="rankFirst", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rankFirst
        {
            get
            {
                return this._rankFirst;
            }
            set
            {
                this._rankFirst = value;
            }
        }
    }
}

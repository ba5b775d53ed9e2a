using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone push of an activity countdown.
    /// </summary>
    [Serializable, ProtoContract(Name="ResActivitiesTimeMessage")]
    public class ResActivitiesTimeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// This initializer must match the DefaultValue on tag 1, since the default id is left off
        /// the wire.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResActivitiesTime;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Sent as a plain varint: 0 is omitted, 59 takes one byte, 300 takes two, and any negative
        /// value takes ten.
        /// </summary>
        private int _timerCount;
        /// <summary>
        /// Zero is not written, so a reader cannot tell index 0 from an absent tip.
        /// </summary>
        private int _tipsIndex;

        /// <summary>
        /// Unknown tags are kept here and written back out on re-serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResActivitiesTime)]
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

        /// <summary>
        /// Countdown in seconds.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="timerCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int timerCount
        {
            get
            {
                return this._timerCount;
            }
            set
            {
                this._timerCount = value;
            }
        }

        /// <summary>
        /// Text id of the tip shown with it.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="tipsIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int tipsIndex
        {
            get
            {
                return this._tipsIndex;
            }
            set
            {
                this._tipsIndex = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Welfare response with the thirty-day reward steps.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAddupWelfareMessage")]
    public class ResAddupWelfareMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on tag 1, because an omitted msgID is restored from this
        /// initializer.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ResAddupWelfare;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Zero is not written, so an absent dayType reads as 0 and never as 3.
        /// </summary>
        private int _dayType;
        /// <summary>
        /// Readonly and never null. Reading into an existing instance appends to it.
        /// </summary>
        private readonly List<OnlineTime> _onlineTime = new List<OnlineTime>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ResAddupWelfare)]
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
        /// 3 for the thirty-day reward.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="dayType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dayType
        {
            get
            {
                return this._dayType;
            }
            set
            {
                this._dayType = value;
            }
        }

        /// <summary>
        /// Each item goes out as its own tag-5 entry and list order is kept. An empty list writes
        /// nothing.
        /// </summary>
        [ProtoMember(5, Name="onlineTime", DataFormat=DataFormat.Default)]
        public List<OnlineTime> onlineTime
        {
            get
            {
                return this._onlineTime;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Welfare response with the online-time reward steps.
    /// </summary>
    [Serializable, ProtoContract(Name="ResOnlineWelfareMessage")]
    public class ResOnlineWelfareMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with unknown tags, so a read followed by a write keeps them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. Otherwise an id omitted by the writer reads back
        /// as this initializer instead.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ResOnlineWelfare;
        private long _sendFrom;
        private long _sendTo;
        private readonly List<OnlineTime> _onlineTime = new List<OnlineTime>();
        private int _dayOnlineTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ResOnlineWelfare)]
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
        /// Entries keep their wire order. With no setter the reader appends to this list, so an
        /// absent field leaves it empty, never null.
        /// </summary>
        [ProtoMember(4, Name="onlineTime", DataFormat=DataFormat.Default)]
        public List<OnlineTime> onlineTime
        {
            get
            {
                return this._onlineTime;
            }
        }

        /// <summary>
        /// Seconds online today.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="dayOnlineTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dayOnlineTime
        {
            // Written as a varint, for example a full day of 86,400 seconds takes 3 bytes. A value
            // of 0 is not written at all.
            get
            {
                return this._dayOnlineTime;
            }
            set
            {
                this._dayOnlineTime = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Business response with the operating activities.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGetBusinessInfosMessage")]
    public class ResGetBusinessInfosMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue on msgID, so the ID is not written and is restored from here on
        /// receipt.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ResGetBusinessInfos;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// 0 is the default and is not sent, so a missing tag 4 reads as 0 days.
        /// </summary>
        private int _monthDays;
        /// <summary>
        /// Read-only and created up front, so the list is never null. Received items are added into
        /// this same instance.
        /// </summary>
        private readonly List<CumulativeInfo> _CumulativeInfos = new List<CumulativeInfo>();
        private readonly List<HInfo> _hInfos = new List<HInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            // Holds undeclared tags so they are kept through re-serialization.
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ResGetBusinessInfos)]
        public Protos_Business msgID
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

        [ProtoMember(4, IsRequired=false, Name="monthDays", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int monthDays
        {
            get
            {
                return this._monthDays;
            }
            set
            {
                this._monthDays = value;
            }
        }

        /// <summary>
        /// An empty list writes nothing. The receiver then sees an empty list, not null.
        /// </summary>
        [ProtoMember(5, Name="CumulativeInfos", DataFormat=DataFormat.Default)]
        public List<CumulativeInfo> CumulativeInfos
        {
            get
            {
                return this._CumulativeInfos;
            }
        }

        /// <summary>
        /// Each HInfo is written as its own tag-6 entry in list order, and that order is kept on
        /// receipt.
        /// </summary>
        [ProtoMember(6, Name="hInfos", DataFormat=DataFormat.Default)]
        public List<HInfo> hInfos
        {
            get
            {
                return this._hInfos;
            }
        }
    }
}

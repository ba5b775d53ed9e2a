using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// VIP response with level, amount recharged and rewards taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResVIPInfoMessage")]
    public class ResVIPInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Same value as the DefaultValue on msgID. If the two drift apart, an id equal to the
        /// default is never sent and the reader keeps this one.
        /// </summary>
        private Protos_VIP _msgID = Protos_VIP.ResVIPInfo;
        private long _sendFrom;
        private long _sendTo;
        private int _vipLevel;
        private int _rechargeRecord;
        /// <summary>
        /// Not packed, so each level is written with its own one-byte tag: levels [1, 2, 3] take
        /// six bytes. Decoding into a reused instance adds to the entries already there.
        /// </summary>
        private readonly List<int> _rewards = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_VIP.ResVIPInfo)]
        public Protos_VIP msgID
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
        /// A vipLevel of 0 is not written and decodes to 0, the same as absence.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int vipLevel
        {
            get
            {
                return this._vipLevel;
            }
            set
            {
                this._vipLevel = value;
            }
        }

        /// <summary>
        /// int on the wire as a plain varint. A negative value takes ten bytes, and 0 takes none.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="rechargeRecord", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rechargeRecord
        {
            get
            {
                return this._rechargeRecord;
            }
            set
            {
                this._rechargeRecord = value;
            }
        }

        /// <summary>
        /// VIP levels whose reward was taken.
        /// </summary>
        [ProtoMember(6, Name="rewards", DataFormat=DataFormat.TwosComplement)]
        public List<int> rewards
        {
            get
            {
                return this._rewards;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response to a donation.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildContributeMessage")]
    public class ResGuildContributeMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields not declared here so forwarding a decoded message loses nothing.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Matches the DefaultValue on msgID; a value equal to it is not encoded.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildContribute;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Every payload field is a long sent as a varint; any field left at 0 is omitted, so the
        /// reader cannot tell an absent value from a sent 0.
        /// </summary>
        private long _memberId;
        private long _guildgold;
        private long _myContribute;
        private long _myContributeMax;
        private long _myContributegoldToday;
        private long _myContributestoneToday;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildContribute)]
        public Protos_Chat msgID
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

        [ProtoMember(4, IsRequired=false, Name="memberId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long memberId
        {
            get
            {
                return this._memberId;
            }
            set
            {
                this._memberId = value;
            }
        }

        /// <summary>
        /// Varint size grows with the value: a guildgold of 100 encodes in one byte, 1,000,000 in
        /// three.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="guildgold", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long guildgold
        {
            get
            {
                return this._guildgold;
            }
            set
            {
                this._guildgold = value;
            }
        }

        /// <summary>
        /// myContribute and myContributeMax travel as separate fields; nothing here keeps the first
        /// at or below the second.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="myContribute", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long myContribute
        {
            get
            {
                return this._myContribute;
            }
            set
            {
                this._myContribute = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="myContributeMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long myContributeMax
        {
            get
            {
                return this._myContributeMax;
            }
            set
            {
                this._myContributeMax = value;
            }
        }

        /// <summary>
        /// The gold and stone daily totals are fields 8 and 9; swapping their numbers would swap
        /// the values on the wire.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="myContributegoldToday", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long myContributegoldToday
        {
            get
            {
                return this._myContributegoldToday;
            }
            set
            {
                this._myContributegoldToday = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="myContributestoneToday", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long myContributestoneToday
        {
            get
            {
                return this._myContributestoneToday;
            }
            set
            {
                this._myContributestoneToday = value;
            }
        }
    }
}

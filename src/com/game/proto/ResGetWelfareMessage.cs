using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Welfare response: one reward step was taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGetWelfareMessage")]
    public class ResGetWelfareMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue, so msgID is skipped when sending and an absent tag 1 reads as
        /// ResGetWelfare.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ResGetWelfare;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The default 0 is none of the three types and is not written, so a missing tag 4 matches
        /// no type.
        /// </summary>
        private int _type;
        /// <summary>
        /// dayID and state default to 0 and are omitted when 0. A receiver cannot tell 0 from
        /// unset.
        /// </summary>
        private int _dayID;
        private int _state;

        /// <summary>
        /// Keeps fields with tags this class does not declare on a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ResGetWelfare)]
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
        /// 1 online, 2 seven days, 3 thirty days.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Tags 4 to 6 bind these fields to the sender's schema. Renumbering breaks peers.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="dayID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dayID
        {
            get
            {
                return this._dayID;
            }
            set
            {
                this._dayID = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mount push: the riding state of a player changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRideMountStatusMessage")]
    public class ResRideMountStatusMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Same value as the DefaultValue on msgID. A value equal to it is left off the wire, and
        /// the reader falls back to this initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResRideMountStatus;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        /// <summary>
        /// Starts at 0, which is neither documented state. 0 is also what a reader gets when tag 5
        /// was not sent.
        /// </summary>
        private int _UsedType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResRideMountStatus)]
        public Protos_Equipment msgID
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
        /// A playerid of 0 is omitted on write and reads back as 0, just like an absent field.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        /// <summary>
        /// 1 mounted, 3 dismounted.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="UsedType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UsedType
        {
            get
            {
                return this._UsedType;
            }
            set
            {
                this._UsedType = value;
            }
        }
    }
}

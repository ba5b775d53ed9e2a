using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// VIP push: a player's VIP level rose.
    /// </summary>
    [Serializable, ProtoContract(Name="ResVIPUpLevelMessage")]
    public class ResVIPUpLevelMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Matches the DefaultValue on msgID, so the id is read from this initializer when the
        /// sender skips it.
        /// </summary>
        private Protos_VIP _msgID = Protos_VIP.ResVIPUpLevel;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// playerid 0 is skipped on send and cannot be told apart from a missing id.
        /// </summary>
        private long _playerid;
        private int _vipLevel;

        /// <summary>
        /// Unknown fields land here and are written back on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_VIP.ResVIPUpLevel)]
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
        /// vipLevel 0 is not written. The reader sees 0 from the field default.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}

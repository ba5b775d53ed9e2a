using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "eggs and rose", id 847203 (Protos_CityWar.ReqEggsAndRose).
    /// Payload from tag 4: type, position, playerID, number.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEggsAndRoseMessage")]
    public class ReqEggsAndRoseMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to the msgID DefaultValue, since decoding leaves an absent field as
        /// initialised.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ReqEggsAndRose;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private int _position;
        private long _playerID;
        private int _number;
        private IExtension extensionObject;

        /// <summary>
        /// Skipped on the wire while it equals ReqEggsAndRose.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ReqEggsAndRose)]
        public Protos_CityWar msgID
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        /// <summary>
        /// playerID is a long, while type, position and number are int. Swapping its type changes
        /// the range the peer must accept.
        /// </summary>
        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// A number of 0 is omitted, so the receiver cannot tell it from a request without tag 7.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="number", DataFormat=DataFormat.TwosComplement)]
        public int number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        /// <summary>
        /// Unknown tags round-trip through this object.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

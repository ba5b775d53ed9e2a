using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the player's power.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerPowerChangeMessage")]
    public class ResPlayerPowerChangeMessage : IExtensible
    {
        /// <summary>
        /// Unknown tags from the wire are kept here and written back out on the next serialize.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// The DefaultValue on msgID must equal this initializer. A matching value is never sent,
        /// so the reader keeps the initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerPowerChange;
        private long _sendFrom;
        private long _sendTo;
        private int _currentPower;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerPowerChange)]
        public Protos_Data msgID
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
        /// Tag 4 varint. Zero is not written, 5 takes two bytes (0x20 then 0x05), and any negative
        /// value takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="currentPower", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentPower
        {
            get
            {
                return this._currentPower;
            }
            set
            {
                this._currentPower = value;
            }
        }
    }
}

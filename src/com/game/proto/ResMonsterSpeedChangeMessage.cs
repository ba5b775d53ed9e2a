/*
 * Sends, as a protobuf-net response, a monster's id and a speed value, with a message-type tag and
 * sender and receiver ids. Properties wrap private fields one to one. The attributes fix tags and
 * varint encoding, and undeclared tags go to the extension object.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResMonsterSpeedChangeMessage"), Serializable]
    public class ResMonsterSpeedChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _speed;
        private IExtension extensionObject;
        /// <summary>
        /// Matches msgID's DefaultValue, so leaving it alone omits tag 1 while a reader still gets
        /// this value.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterSpeedChange;

        /// <summary>
        /// Unknown tags read into this message are kept in storage created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Data.ResMonsterSpeedChange), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
        public long sendFrom
        {
            get => 
                this._sendFrom;
            set => 
                this._sendFrom = value;
        }

        /// <summary>
        /// Omitted when zero, the declared default.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        /// <summary>
        /// Tags 4 and 5 are required and so are always written, zero included.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
        public long monsterId
        {
            get => 
                this._monsterId;
            set => 
                this._monsterId = value;
        }

        [ProtoMember(5, IsRequired=true, Name="speed", DataFormat=DataFormat.TwosComplement)]
        public int speed
        {
            get => 
                this._speed;
            set => 
                this._speed = value;
        }
    }
}

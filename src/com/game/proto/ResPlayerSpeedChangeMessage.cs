/*
 * Sends, as a protobuf-net response, a player's id and a speed value, along with a message-type
 * tag and sender and receiver ids. Properties wrap private fields, and the attributes fix wire
 * tags and varint encoding.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="ResPlayerSpeedChangeMessage")]
    public class ResPlayerSpeedChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _speed;
        private IExtension extensionObject;
        /// <summary>
        /// Same value as msgID's DefaultValue, so leaving msgID alone writes no tag 1 and the
        /// reader still sees it.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerSpeedChange;

        /// <summary>
        /// Undeclared tags end up in storage created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerSpeedChange)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        /// <summary>
        /// A zero sender id matches the default and is dropped on write.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
        public long sendFrom
        {
            get => 
                this._sendFrom;
            set => 
                this._sendFrom = value;
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        [ProtoMember(4, IsRequired=true, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public long playerId
        {
            get => 
                this._playerId;
            set => 
                this._playerId = value;
        }

        /// <summary>
        /// Required, so written even when zero. Negative values take ten bytes as TwosComplement
        /// varints.
        /// </summary>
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

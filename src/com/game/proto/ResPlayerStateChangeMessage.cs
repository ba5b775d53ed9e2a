/*
 * Sends, as a protobuf-net response, a player's id and an integer state, with a message-type tag
 * and sender and receiver ids. Each property wraps one private field, and the attributes fix the
 * wire tags and varint encoding.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResPlayerStateChangeMessage"), Serializable]
    public class ResPlayerStateChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _state;
        private IExtension extensionObject;
        /// <summary>
        /// Equal to msgID's DefaultValue, so an unchanged msgID is not written, yet it reads back
        /// from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerStateChange;

        /// <summary>
        /// Keeps fields with unknown tags, allocating the store only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerStateChange)]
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
        /// Zero matches the default and is left out of the output.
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
        /// Tags 4 and 5 are required, so both are written even when zero.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public long playerId
        {
            get => 
                this._playerId;
            set => 
                this._playerId = value;
        }

        [ProtoMember(5, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get => 
                this._state;
            set => 
                this._state = value;
        }
    }
}

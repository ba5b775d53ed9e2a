/*
 * Sends, as a protobuf-net response, a monster's id and an integer state, with a message-type tag
 * and sender and receiver ids. Each property wraps one private field, and the attributes fix wire
 * tags and varint encoding.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResMonsterStateChangeMessage"), Serializable]
    public class ResMonsterStateChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _state;
        private IExtension extensionObject;
        /// <summary>
        /// Identical to msgID's DefaultValue, so an untouched msgID costs no bytes and reads back
        /// from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterStateChange;

        /// <summary>
        /// Creates extension storage lazily. It retains tags this contract does not declare.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Data.ResMonsterStateChange), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        /// Zero equals the default and is not written.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        [ProtoMember(4, IsRequired=true, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
        public long monsterId
        {
            get => 
                this._monsterId;
            set => 
                this._monsterId = value;
        }

        /// <summary>
        /// Required, so written even when zero. The int is sent as-is, with no range check here.
        /// </summary>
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

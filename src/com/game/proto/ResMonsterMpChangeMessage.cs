/*
 * Gives, in a protobuf-net response, a monster's id and current MP, with a message-type tag and
 * sender and receiver ids. Each property wraps one private field, and its attributes fix the wire
 * tag and varint encoding.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResMonsterMpChangeMessage")]
    [Serializable]
    public class ResMonsterMpChangeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _currentMp;
        private IExtension extensionObject;
        /// <summary>
        /// Equal to msgID's DefaultValue, so an untouched value is omitted on write and restored
        /// from this initializer on read.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterMpChange;

        /// <summary>
        /// Stores tags not declared here, in storage created lazily on request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Data.ResMonsterMpChange), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        /// <summary>
        /// Zero equals the default and is left off the wire.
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

        [ProtoMember(4, IsRequired=true, Name="monsterId", DataFormat=DataFormat.TwosComplement)]
        public long monsterId
        {
            get => 
                this._monsterId;
            set => 
                this._monsterId = value;
        }

        /// <summary>
        /// Required, so written even when zero. A negative value encodes as a ten-byte varint.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="currentMp", DataFormat=DataFormat.TwosComplement)]
        public int currentMp
        {
            get => 
                this._currentMp;
            set => 
                this._currentMp = value;
        }
    }
}

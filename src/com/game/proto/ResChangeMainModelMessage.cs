/*
 * Reports, as a protobuf-net response, a player's model id, with a message-type tag and sender and
 * receiver ids. Each property wraps one private field, and the attributes set wire tags and varint
 * encoding. Any undeclared tags land in the extension object.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResChangeMainModelMessage"), Serializable]
    public class ResChangeMainModelMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _modelId;
        private IExtension extensionObject;
        /// <summary>
        /// Equal to msgID's DefaultValue, so an unchanged msgID is skipped on write and restored
        /// from this initializer on read.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResChangeMainModel;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResChangeMainModel)]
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
        /// TwosComplement encodes a negative id as a ten-byte varint. Zero, the default, is not
        /// written.
        /// </summary>
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        /// <summary>
        /// Tags jump from 3 to 5 and 6, leaving 4 unassigned here. Both required members are
        /// written even when zero.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public long playerId
        {
            get => 
                this._playerId;
            set => 
                this._playerId = value;
        }

        [ProtoMember(6, IsRequired=true, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get => 
                this._modelId;
            set => 
                this._modelId = value;
        }
    }
}

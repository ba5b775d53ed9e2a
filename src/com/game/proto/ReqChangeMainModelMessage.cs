/*
 * Carries, as a protobuf-net message, a request to change to a model id, along with a message-type
 * tag and sender and receiver ids. Each property wraps one private field, and its attributes fix
 * the wire tag and varint encoding.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [Serializable, ProtoContract(Name="ReqChangeMainModelMessage")]
    public class ReqChangeMainModelMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _modelId;
        private IExtension extensionObject;
        /// <summary>
        /// Matches its DefaultValue attribute, so an untouched msgID is not written, and a reader
        /// gets the same value back from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqChangeMainModel;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Data.ReqChangeMainModel), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        /// <summary>
        /// Zero equals the DefaultValue, so it is not written.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
        public long sendFrom
        {
            get => 
                this._sendFrom;
            set => 
                this._sendFrom = value;
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        /// <summary>
        /// Tag 5 directly follows tag 3. Because the member is required, it is written even when
        /// zero.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get => 
                this._modelId;
            set => 
                this._modelId = value;
        }
    }
}

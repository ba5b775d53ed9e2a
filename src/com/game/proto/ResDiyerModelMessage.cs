/*
 * Pairs a player id with a model id and the bGiyer flag in a protobuf-net response, plus a
 * message-type tag and sender and receiver ids. Each property wraps one private field. The
 * attributes set the wire tags and encodings, and the extension object retains undeclared tags.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResDiyerModelMessage"), Serializable]
    public class ResDiyerModelMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        private int _modelId;
        private bool _bGiyer;
        private IExtension extensionObject;
        /// <summary>
        /// Same value as msgID's DefaultValue, so leaving it unchanged omits tag 1, while readers
        /// still get it from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResDiyerModel;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResDiyerModel)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// The contract name is lowercase playerid. Binary decoding matches on tag 4, not on the
        /// name.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="playerid", DataFormat=DataFormat.TwosComplement)]
        public long playerid
        {
            get => 
                this._playerid;
            set => 
                this._playerid = value;
        }

        /// <summary>
        /// Required, so written even when zero.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="modelId", DataFormat=DataFormat.TwosComplement)]
        public int modelId
        {
            get => 
                this._modelId;
            set => 
                this._modelId = value;
        }

        /// <summary>
        /// False equals the DefaultValue and is not written, so a reader that finds no tag 6 sees
        /// false.
        /// </summary>
        [DefaultValue(false), ProtoMember(6, IsRequired=false, Name="bGiyer", DataFormat=DataFormat.Default)]
        public bool bGiyer
        {
            get => 
                this._bGiyer;
            set => 
                this._bGiyer = value;
        }
    }
}

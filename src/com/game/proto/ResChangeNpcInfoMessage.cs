/*
 * Carries an NpcAttribute record as a protobuf-net response, with a message-type tag and sender
 * and receiver ids. Properties wrap private fields, and the attributes fix wire tags and
 * encodings.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResChangeNpcInfoMessage"), Serializable]
    public class ResChangeNpcInfoMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private NpcAttribute _npcInfo;
        private IExtension extensionObject;
        /// <summary>
        /// Matches msgID's DefaultValue, so an untouched value is not serialized, yet it reads back
        /// unchanged.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResChangeNpcInfo;

        /// <summary>
        /// Creates extension storage lazily when asked. Unknown tags read into this message are
        /// kept there.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResChangeNpcInfo)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        /// <summary>
        /// A zero sender id equals the default and is omitted from the output.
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
        /// The Default format writes NpcAttribute as a length-prefixed nested message under tag 4.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="npcInfo", DataFormat=DataFormat.Default)]
        public NpcAttribute npcInfo
        {
            get => 
                this._npcInfo;
            set => 
                this._npcInfo = value;
        }
    }
}

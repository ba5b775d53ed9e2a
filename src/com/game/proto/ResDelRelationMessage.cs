/*
 * Same layout as ReqDelRelationMessage, tags 1 to 5 with identical types and requiredness,
 * differing only in the preset msgID of ResDelRelation. relationType and playerID name the entry
 * and are required, so they are on the wire even at 0; the header fields are optional and dropped
 * at their defaults.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResDelRelationMessage")]
    public class ResDelRelationMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private long _playerID;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ResDelRelation, equal to the attribute default, so tag 1 is left out unless
        /// reassigned.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResDelRelation;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Chat.ResDelRelation), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Chat msgID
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

        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Written even when 0 because it is required; its key byte is 0x20, the same as in
        /// ReqDelRelationMessage.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="relationType", DataFormat=DataFormat.TwosComplement)]
        public int relationType
        {
            get
            {
                return this._relationType;
            }
            set
            {
                this._relationType = value;
            }
        }

        /// <summary>
        /// Required long on tag 5; a negative value takes the full ten varint bytes under
        /// TwosComplement, while small positive IDs take one.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="playerID", DataFormat=DataFormat.TwosComplement)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }
    }
}

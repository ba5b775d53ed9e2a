/*
 * Requests removal of one relation entry, identified by relationType and playerID, serialized
 * through protobuf-net. Tags 1 to 3 form the header shared with the other messages in this
 * namespace: msgID, sendFrom and sendTo, all optional and omitted at their defaults. Tags 4 and 5
 * are required and therefore written on every serialize, even when 0.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqDelRelationMessage")]
    public class ReqDelRelationMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private long _playerID;
        private IExtension extensionObject;
        /// <summary>
        /// Defaults to ReqDelRelation; since the value matches DefaultValue, a reader receiving no
        /// tag 1 still sees ReqDelRelation.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqDelRelation;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqDelRelation)]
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
        /// Required, so a relationType of 0 is still emitted, as key 0x20 ((4 &lt;&lt; 3) | 0)
        /// followed by 0x00, unlike the optional header fields.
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
        /// Required long on tag 5 as a varint, naming the entry and kept apart from the sendFrom
        /// and sendTo header fields; a negative value takes ten bytes under TwosComplement.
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

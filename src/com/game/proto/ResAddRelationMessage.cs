/*
 * Carries one relation entry of the given relationType as a full RelationBaseData snapshot,
 * serialized through protobuf-net after the shared msgID, sendFrom and sendTo header. The snapshot
 * is written as a length-prefixed submessage on tag 5, so its own tags 1 to 17 live inside that
 * prefix and do not clash with this message's tags.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResAddRelationMessage")]
    public class ResAddRelationMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private RelationBaseData _basedata;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ResAddRelation and matched by DefaultValue, so it is written only when a
        /// caller changes it.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResAddRelation;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Chat.ResAddRelation), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        /// Required varint on tag 4, emitted even when 0, unlike the optional header fields before
        /// it.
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
        /// Required submessage; the field starts null and this class never creates it, so the
        /// sender assigns a RelationBaseData, whose own required playerID is then written inside
        /// the length prefix.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="basedata", DataFormat=DataFormat.Default)]
        public RelationBaseData basedata
        {
            get
            {
                return this._basedata;
            }
            set
            {
                this._basedata = value;
            }
        }
    }
}

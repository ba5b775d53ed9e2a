/*
 * Carries a RelationBaseData snapshot for one entry of a given relationType, with the same header
 * and tag numbers as ResAddRelationMessage except that the snapshot property is named
 * relationData. Since the binary format uses only tag numbers, both messages encode the same
 * layout and differ on the wire only by their preset msgID.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResUpdateRelationMessage")]
    public class ResUpdateRelationMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private RelationBaseData _relationData;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ResUpdateRelation and matched by DefaultValue, so it is written only when
        /// changed.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResUpdateRelation;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResUpdateRelation)]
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Required varint on tag 4, present even for 0.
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
        /// Required submessage on tag 5; it starts null, so the sender sets it, and any fields of
        /// the snapshot left at their defaults are omitted inside its length prefix.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="relationData", DataFormat=DataFormat.Default)]
        public RelationBaseData relationData
        {
            get
            {
                return this._relationData;
            }
            set
            {
                this._relationData = value;
            }
        }
    }
}

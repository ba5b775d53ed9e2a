/*
 * Reports one relation's status through three payload values, relationType, relationId and an
 * isOnline flag, after the usual optional msgID, sendFrom and sendTo header, serialized through
 * protobuf-net. All three payload fields are required, so each is written even at 0 or false;
 * isOnline false still costs two bytes, key 0x30 ((6 << 3) | 0) and value 0x00.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResRelationMessage")]
    public class ResRelationMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private long _relationId;
        private bool _isOnline;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ResRelation and equal to the attribute default, so an untouched instance omits
        /// tag 1 and reads back unchanged.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResRelation;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Chat.ResRelation), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        /// Required long varint on tag 5; TwosComplement applies no zigzag step, so negative IDs
        /// take ten bytes while small positive ones take one.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="relationId", DataFormat=DataFormat.TwosComplement)]
        public long relationId
        {
            get
            {
                return this._relationId;
            }
            set
            {
                this._relationId = value;
            }
        }

        /// <summary>
        /// Because it is required, protobuf-net writes false explicitly instead of skipping it,
        /// unlike the optional isTeamZone in ResRelationListMessage.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="isOnline", DataFormat=DataFormat.Default)]
        public bool isOnline
        {
            get
            {
                return this._isOnline;
            }
            set
            {
                this._isOnline = value;
            }
        }
    }
}

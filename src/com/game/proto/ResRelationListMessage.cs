/*
 * Carries a list of RelationBaseData entries for one relationType together with the team fields
 * teamID, teamLeader and isTeamZone, all bound to protobuf-net tags 1 to 8. The list is a repeated
 * field: each entry is written as its own length-prefixed tag-5 record, and on reading
 * protobuf-net appends each record to the existing list through the getter. Optional scalars are
 * omitted at their defaults, so a reader sees 0, 0 and false when the team fields are absent.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResRelationListMessage")]
    public class ResRelationListMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        /// <summary>
        /// readonly and created up front, so the list is never null; with no setter on the
        /// property, the deserializer fills it in place, and an empty list writes nothing for tag
        /// 5.
        /// </summary>
        private readonly List<RelationBaseData> _relationDataList = new List<RelationBaseData>();
        private long _teamID;
        private long _teamLeader;
        private bool _isTeamZone;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ResRelationList and matched by DefaultValue, so tag 1 appears only when a
        /// caller changes it.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResRelationList;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResRelationList)]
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
        /// Required, so the type is on the wire even for 0, unlike the optional team fields that
        /// follow.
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
        /// No IsRequired and no DefaultValue because this is a repeated member: wire order follows
        /// list order and duplicates stay separate entries; merging a second stream into the same
        /// instance appends after the entries already present.
        /// </summary>
        [ProtoMember(5, Name="relationDataList", DataFormat=DataFormat.Default)]
        public List<RelationBaseData> relationDataList
        {
            get
            {
                return this._relationDataList;
            }
        }

        /// <summary>
        /// teamID and teamLeader are optional longs; 0 is omitted, so a reader cannot tell a 0 from
        /// an absent team field.
        /// </summary>
        [DefaultValue((long) 0L), ProtoMember(6, IsRequired=false, Name="teamID", DataFormat=DataFormat.TwosComplement)]
        public long teamID
        {
            get
            {
                return this._teamID;
            }
            set
            {
                this._teamID = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="teamLeader", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
        public long teamLeader
        {
            get
            {
                return this._teamLeader;
            }
            set
            {
                this._teamLeader = value;
            }
        }

        /// <summary>
        /// A bool is encoded as the varint 0 or 1; false equals the default and is left out, so
        /// only true puts tag 8 on the wire.
        /// </summary>
        [DefaultValue(false), ProtoMember(8, IsRequired=false, Name="isTeamZone", DataFormat=DataFormat.Default)]
        public bool isTeamZone
        {
            get
            {
                return this._isTeamZone;
            }
            set
            {
                this._isTeamZone = value;
            }
        }
    }
}

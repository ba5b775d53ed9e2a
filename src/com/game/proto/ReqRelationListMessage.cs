/*
 * Asks for the relations of one type, carried in the required relationType field, behind the usual
 * msgID, sendFrom and sendTo header on tags 1 to 3. ResRelationListMessage uses the same tag 4 for
 * relationType and carries a list of RelationBaseData entries.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqRelationListMessage")]
    public class ReqRelationListMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private int _relationType;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ReqRelationList and matched by the attribute default, so an untouched instance
        /// serializes without tag 1 and still reads back as ReqRelationList.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqRelationList;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqRelationList)]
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
        /// The only payload field; being required, it is written even for 0, so the stream always
        /// states the type, whereas an optional int at 0 would leave no trace.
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
    }
}

/*
 * Mirrors ReqCreateTeamMessage field for field, with the same tags, types and nested TeamZoneInfo,
 * differing only in the preset message identifier ResCreateTeam. Serialization goes through the
 * protobuf-net attributes alone; the accessors do no validation.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ResCreateTeamMessage")]
    public class ResCreateTeamMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private TeamZoneInfo _info;
        private IExtension extensionObject;
        /// <summary>
        /// Initialized to ResCreateTeam, the same value as the attribute default, so a reader that
        /// gets no tag 1 still sees ResCreateTeam.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResCreateTeam;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(Protos_Chat.ResCreateTeam), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        /// Required nested TeamZoneInfo on tag 4, length-prefixed; it starts null and nothing here
        /// creates it, so the sender sets it before serializing.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="info", DataFormat=DataFormat.Default)]
        public TeamZoneInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
    }
}

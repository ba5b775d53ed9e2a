using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild remove join", id 812208 (Protos_Chat.ReqGuildRemoveJoin).
    /// Payload from tag 4: guildId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildRemoveJoinMessage")]
    public class ReqGuildRemoveJoinMessage : IExtensible
    {
        /// <summary>
        /// Equal to the DefaultValue on msgID, so the id is not written and a reader restores it
        /// from this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildRemoveJoin;
        private long _sendFrom;
        private long _sendTo;
        private long _guildId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildRemoveJoin)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Tag 4 begins the payload after the shared header. Only the tag number matters on the
        /// wire, so renumbering breaks peers. A zero guildId is not sent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="guildId", DataFormat=DataFormat.TwosComplement)]
        public long guildId
        {
            get
            {
                return this._guildId;
            }
            set
            {
                this._guildId = value;
            }
        }

        /// <summary>
        /// Holds unknown fields for round trips.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

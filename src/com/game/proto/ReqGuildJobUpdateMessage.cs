using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild job update", id 812214 (Protos_Chat.ReqGuildJobUpdate).
    /// Payload from tag 4: memberId, guildJob.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildJobUpdateMessage")]
    public class ReqGuildJobUpdateMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to the DefaultValue on msgID. protobuf-net omits a member equal to its
        /// DefaultValue, so this id is normally not sent and a reader rebuilds it from this
        /// initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildJobUpdate;
        private long _sendFrom;
        private long _sendTo;
        private long _memberId;
        private int _guildJob;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildJobUpdate)]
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
        /// Tags 1 to 3 form the header every request shares. Only tag numbers go on the wire, so
        /// renumbering breaks peers while renaming does not.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="memberId", DataFormat=DataFormat.TwosComplement)]
        public long memberId
        {
            get
            {
                return this._memberId;
            }
            set
            {
                this._memberId = value;
            }
        }

        /// <summary>
        /// Zero is the default, so a zero guildJob is not written and reads back as zero.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="guildJob", DataFormat=DataFormat.TwosComplement)]
        public int guildJob
        {
            get
            {
                return this._guildJob;
            }
            set
            {
                this._guildJob = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

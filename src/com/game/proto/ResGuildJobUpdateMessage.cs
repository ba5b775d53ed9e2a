using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push: a member's job changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildJobUpdateMessage")]
    public class ResGuildJobUpdateMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this contract does not declare, so a message read from a newer schema keeps
        /// them when it is written back out.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. That value is never written, so a reader
        /// gets it only from this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildJobUpdate;
        private long _sendFrom;
        private long _sendTo;
        private long _memberId;
        private int _guildJob;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildJobUpdate)]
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// TwosComplement is a plain varint, so a negative id takes ten bytes on the wire. A
        /// positive id takes far fewer.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="memberId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// A guildJob of 0 is skipped on write and reads back as 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="guildJob", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}

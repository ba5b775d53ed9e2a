using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild join list", id 812207 (Protos_Chat.ReqGuildJoinList).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildJoinListMessage")]
    public class ReqGuildJoinListMessage : IExtensible
    {
        /// <summary>
        /// Must match the DefaultValue on msgID. A member equal to its DefaultValue is left off the
        /// wire, so with zero sendFrom and sendTo this message serializes to no bytes at all.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildJoinList;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildJoinList)]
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
        /// Holds fields with tags this class does not declare, so they survive a read and rewrite.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

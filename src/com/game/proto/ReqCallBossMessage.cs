using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "call boss", id 128124 (Protos_Zone.ReqCallBoss).
    /// Payload from tag 4: bossModelId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCallBossMessage")]
    public class ReqCallBossMessage : IExtensible
    {
        /// <summary>
        /// Matches DefaultValue(Protos_Zone.ReqCallBoss), so the id is not written. Both sides must
        /// use the same initializer to agree on the message.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqCallBoss;
        private long _sendFrom;
        private long _sendTo;
        private int _bossModelId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqCallBoss)]
        public Protos_Zone msgID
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
        /// Payload starts at tag 4, after the header. A bossModelId of 0 is the default and is
        /// omitted, so 0 and unset decode identically.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="bossModelId", DataFormat=DataFormat.TwosComplement)]
        public int bossModelId
        {
            get
            {
                return this._bossModelId;
            }
            set
            {
                this._bossModelId = value;
            }
        }

        /// <summary>
        /// Holds undeclared tags so they survive a round trip through this class.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

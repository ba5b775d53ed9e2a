using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "out blood stone", id 128276 (Protos_Zone.ReqOutBloodStone).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqOutBloodStoneMessage")]
    public class ReqOutBloodStoneMessage : IExtensible
    {
        /// <summary>
        /// Keep this equal to the msgID DefaultValue. A member equal to its DefaultValue is not
        /// serialized, so the peer learns the id only through its matching default.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqOutBloodStone;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqOutBloodStone)]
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

        /// <summary>
        /// Tags 2 and 3 carry sendFrom and sendTo across these messages. A value of 0 is omitted,
        /// so an absent field decodes as 0.
        /// </summary>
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

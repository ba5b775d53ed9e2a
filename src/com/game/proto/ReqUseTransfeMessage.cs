using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "use transfe", id 115209 (Protos_Move.ReqUseTransfe).
    /// Payload from tag 4: tranId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqUseTransfeMessage")]
    public class ReqUseTransfeMessage : IExtensible
    {
        /// <summary>
        /// Equal to the msgID DefaultValue, so the id is not written unless it is changed.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ReqUseTransfe;
        private long _sendFrom;
        private long _sendTo;
        private long _tranId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ReqUseTransfe)]
        public Protos_Move msgID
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
        /// tranId is a 64-bit value at tag 4. A value of 0 is omitted, so the receiver reads 0
        /// whenever no id was set.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="tranId", DataFormat=DataFormat.TwosComplement)]
        public long tranId
        {
            get
            {
                return this._tranId;
            }
            set
            {
                this._tranId = value;
            }
        }

        /// <summary>
        /// Holds fields this class does not declare, so they round-trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Title response: a liveness reward was taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResDynAwardMessage")]
    public class ResDynAwardMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue on msgID, so the ID is not written and a missing tag 1 reads as
        /// ResDynAward.
        /// </summary>
        private Protos_Title _msgID = Protos_Title.ResDynAward;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Both counts default to 0 and are not sent when 0. A receiver cannot tell 0 from unset.
        /// </summary>
        private int _dnyAwardId;
        private int _dnyValue;

        /// <summary>
        /// Keeps tags this class does not declare through a read and write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Title.ResDynAward)]
        public Protos_Title msgID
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

        [ProtoMember(4, IsRequired=false, Name="dnyAwardId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dnyAwardId
        {
            get
            {
                return this._dnyAwardId;
            }
            set
            {
                this._dnyAwardId = value;
            }
        }

        /// <summary>
        /// Under TwosComplement a negative int is sign-extended to 64 bits, so -1 takes ten bytes
        /// on the wire.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="dnyValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int dnyValue
        {
            get
            {
                return this._dnyValue;
            }
            set
            {
                this._dnyValue = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Equipment response to punching, inlaying or removing gems.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPunchHoleMessage")]
    public class ResPunchHoleMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields for round-tripping.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID. The default is never put on the wire, so
        /// receivers take it from this initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResPunchHole;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        /// <summary>
        /// Zero is the default and is not sent. An absent result therefore reads as 0, which is not
        /// the success value 1.
        /// </summary>
        private int _result;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag numbers are the contract with the server and must not change.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResPunchHole)]
        public Protos_Equipment msgID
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
        /// A type of 0 is not written and reads back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// 1 on success.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }
    }
}

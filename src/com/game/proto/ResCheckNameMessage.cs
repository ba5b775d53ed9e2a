using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Login response to a role-name check.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCheckNameMessage")]
    public class ResCheckNameMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Login _msgID = Protos_Login.ResCheckName;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Starts at NAMECHECK_NOT_ERR, the same as its DefaultValue. A response that leaves field
        /// 4 out therefore reads as NAMECHECK_NOT_ERR.
        /// </summary>
        private NAMECHECK _err_code = NAMECHECK.NAMECHECK_NOT_ERR;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ResCheckName)]
        public Protos_Login msgID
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
        /// Field 4 is written only when the value differs from NAMECHECK_NOT_ERR.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="err_code", DataFormat=DataFormat.TwosComplement), DefaultValue(NAMECHECK.NAMECHECK_NOT_ERR)]
        public NAMECHECK err_code
        {
            get
            {
                return this._err_code;
            }
            set
            {
                this._err_code = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Cross-server response to logging in to the cross server.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCrossServerLoginMessage")]
    public class ResCrossServerLoginMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// This is the same value as the DefaultValue on msgID, so the ID is not sent. On receipt
        /// it comes from this initializer instead.
        /// </summary>
        private Protos_CrossServer _msgID = Protos_CrossServer.ResCrossServerLogin;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// 0, the success value, is also the default, so a success sends no tag 4. A missing tag
        /// reads as success.
        /// </summary>
        private int _result;

        /// <summary>
        /// With createIfMissing false this may return null. With true the object is created on
        /// first use and kept.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CrossServer.ResCrossServerLogin)]
        public Protos_CrossServer msgID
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
        /// TwosComplement varint: a negative long takes ten bytes, and 0 is omitted entirely.
        /// </summary>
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
        /// 0 on success.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

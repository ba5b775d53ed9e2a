using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mount response to changing the mount look.
    /// </summary>
    [Serializable, ProtoContract(Name="ResAppHorseMessage")]
    public class ResAppHorseMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on tag 1, because the default id is not sent.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResAppHorse;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Defaults to 0 and is omitted at 0. A reply lacking tag 4 therefore reads as not 1, that
        /// is, not a success.
        /// </summary>
        private int _ret;
        /// <summary>
        /// Zero is omitted and reads back as 0.
        /// </summary>
        private int _modelID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResAppHorse)]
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
        /// 1 on success.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="ret", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ret
        {
            get
            {
                return this._ret;
            }
            set
            {
                this._ret = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="modelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelID
        {
            get
            {
                return this._modelID;
            }
            set
            {
                this._modelID = value;
            }
        }
    }
}

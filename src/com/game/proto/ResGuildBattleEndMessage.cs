using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push at the end of the guild war.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildBattleEndMessage")]
    public class ResGuildBattleEndMessage : IExtensible
    {
        /// <summary>
        /// Unknown wire fields are parked here and written back when the message is encoded again.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue below so an unchanged ID costs no bytes on the wire.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBattleEnd;
        private long _sendFrom;
        private long _sendTo;
        private int _ret;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBattleEnd)]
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

        /// <summary>
        /// Plain varint: ids from 0 to 127 take one byte, any negative value takes ten.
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
        /// A zero result is not transmitted, and an absent field reads back as 0.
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
    }
}

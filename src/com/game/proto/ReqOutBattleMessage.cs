/*
 * Defines a protobuf-net contract with only three tags: a Protos_Battle identifier preset to
 * ReqOutBattle and optional sendFrom and sendTo longs. With no property changed, all three equal
 * their DefaultValue, so the serialized payload is empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [ProtoContract(Name="ReqOutBattleMessage"), Serializable]
    public class ReqOutBattleMessage : IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue must stay equal. If they differed, a value equal to
        /// the DefaultValue would be skipped when writing, and the reader would come back with the
        /// initializer's value instead of the one sent.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ReqOutBattle;
        [DefaultValue(Protos_Battle.ReqOutBattle), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
        public Protos_Battle msgID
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

        private long _sendFrom;
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        private long _sendTo;
        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines a protobuf-net contract preset to Protos_Battle.ReqBattleTradeInfo, with optional
 * sendFrom and sendTo longs and one required int, battleType, under tag 4. Properties only store
 * values, and protobuf-net maps them to tags through the attributes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqBattleTradeInfoMessage")]
    public class ReqBattleTradeInfoMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ReqBattleTradeInfo;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ReqBattleTradeInfo)]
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
        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        /// <summary>
        /// Required, so it is written on every serialize, including when left at 0, which costs two
        /// bytes: a one-byte key and a one-byte zero.
        /// </summary>
        private int _battleType;
        [ProtoMember(4, IsRequired=true, Name="battleType", DataFormat=DataFormat.TwosComplement)]
        public int battleType
        {
            get
            {
                return this._battleType;
            }
            set
            {
                this._battleType = value;
            }
        }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject, and only when createIfMissing is true.
        /// Until then it stays null and no buffer for unknown fields exists.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

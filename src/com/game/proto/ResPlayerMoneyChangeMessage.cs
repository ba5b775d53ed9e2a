using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the player's gold or diamonds.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerMoneyChangeMessage")]
    public class ResPlayerMoneyChangeMessage : IExtensible
    {
        /// <summary>
        /// Carries fields with undeclared tags so they survive a read and rewrite. It is created
        /// only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. A value equal to it is not written, and the reader
        /// falls back to this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerMoneyChange;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Only 0 and 1 are described for this field. Because 0 is the default and is never sent, a
        /// gold update carries no tag 4 at all.
        /// </summary>
        private int _moneyORMasonry;
        /// <summary>
        /// Only read as meaningful when moneyORMasonry is 1. For gold it stays 0 and is omitted
        /// from the message.
        /// </summary>
        private int _bind;
        private int _currentMoney;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerMoneyChange)]
        public Protos_Data msgID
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
        /// 0 gold, 1 diamonds.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="moneyORMasonry", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int moneyORMasonry
        {
            get
            {
                return this._moneyORMasonry;
            }
            set
            {
                this._moneyORMasonry = value;
            }
        }

        /// <summary>
        /// For diamonds: 0 free, 1 bound.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="bind", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bind
        {
            get
            {
                return this._bind;
            }
            set
            {
                this._bind = value;
            }
        }

        /// <summary>
        /// An int, so amounts above 2,147,483,647 cannot be held. A zero amount is not written, and
        /// the reader gets 0 from the default either way.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="currentMoney", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentMoney
        {
            get
            {
                return this._currentMoney;
            }
            set
            {
                this._currentMoney = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: goods to roll for.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPushRollsMessage")]
    public class ResPushRollsMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields so they survive a read and a rewrite.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. Values equal to the default are skipped on write
        /// and restored only by this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPushRolls;
        private long _sendFrom;
        private long _sendTo;
        private long _rollsID;
        private long _countDown;
        /// <summary>
        /// Readonly and never null. protobuf-net adds decoded items to this same list, and callers
        /// fill it through Add because the property has no setter.
        /// </summary>
        private readonly List<Goods> _equip = new List<Goods>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPushRolls)]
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

        [ProtoMember(4, IsRequired=false, Name="rollsID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long rollsID
        {
            get
            {
                return this._rollsID;
            }
            set
            {
                this._rollsID = value;
            }
        }

        /// <summary>
        /// Zero is the default and is not written.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="countDown", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long countDown
        {
            get
            {
                return this._countDown;
            }
            set
            {
                this._countDown = value;
            }
        }

        /// <summary>
        /// An empty list writes nothing, so the receiver sees an empty list rather than null.
        /// </summary>
        [ProtoMember(6, Name="equip", DataFormat=DataFormat.Default)]
        public List<Goods> equip
        {
            get
            {
                return this._equip;
            }
        }
    }
}

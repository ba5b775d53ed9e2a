using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: the max hp of a player changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerMaxHpChangeMessage")]
    public class ResPlayerMaxHpChangeMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with tags not declared here so they survive a read and rewrite. It is
        /// created only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID. A value equal to it is left off the wire, and the
        /// reader keeps this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerMaxHpChange;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        private int _maxHp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerMaxHpChange)]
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
        /// Only tag 4 is on the wire, so the property name can differ from playerId in sibling
        /// messages without affecting peers.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="personId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long personId
        {
            get
            {
                return this._personId;
            }
            set
            {
                this._personId = value;
            }
        }

        /// <summary>
        /// Varint under tag byte 0x28. A maxHp of 1000 encodes as E8 07, three bytes with the tag,
        /// and a negative value takes ten.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="maxHp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int maxHp
        {
            get
            {
                return this._maxHp;
            }
            set
            {
                this._maxHp = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: the hp of a monster changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMonsterHpChangeMessage")]
    public class ResMonsterHpChangeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, because a msgID equal to that value is left off
        /// the wire and decoded from this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResMonsterHpChange;
        private long _sendFrom;
        private long _sendTo;
        private long _monsterId;
        private int _currentHp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 3 mean the same fields in every message here. Keep their numbers fixed.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResMonsterHpChange)]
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

        [ProtoMember(4, IsRequired=false, Name="monsterId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long monsterId
        {
            get
            {
                return this._monsterId;
            }
            set
            {
                this._monsterId = value;
            }
        }

        /// <summary>
        /// Zero equals the DefaultValue and is never written, so a monster at 0 hp arrives with no
        /// currentHp field. Readers must treat an absent value as 0. A negative value takes ten
        /// bytes.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="currentHp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentHp
        {
            get
            {
                return this._currentHp;
            }
            set
            {
                this._currentHp = value;
            }
        }
    }
}

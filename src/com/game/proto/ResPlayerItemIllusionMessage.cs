using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: a player took an illusion look.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerItemIllusionMessage")]
    public class ResPlayerItemIllusionMessage : IExtensible
    {
        /// <summary>
        /// Collects fields whose tags are not declared here so they round-trip. It is created only
        /// when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept in step with the DefaultValue on msgID. A matching value is not written, so a
        /// reader without field 1 falls back to this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerItemIllusion;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _equipItem2;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerItemIllusion)]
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
        /// Tag 4 is what travels. The Name string does not, so renaming the property leaves peers
        /// working but renumbering breaks them.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// Int varint under tag 5, and the peer's type for tag 5 must agree. Zero is the default
        /// and is not written.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="equipItem2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int equipItem2
        {
            get
            {
                return this._equipItem2;
            }
            set
            {
                this._equipItem2 = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: a player dropped an illusion look.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerRetItemIllusionMessage")]
    public class ResPlayerRetItemIllusionMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with tags not declared here so they survive a read and rewrite. It stays
        /// null until asked for with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to it is left off the wire, and the
        /// reader keeps this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerRetItemIllusion;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private long _equipItem1;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerRetItemIllusion)]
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
        /// A long under tag 5, so values beyond int range fit. The peer must also read tag 5 as a
        /// 64-bit integer to keep them. Zero is not written.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="equipItem1", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long equipItem1
        {
            get
            {
                return this._equipItem1;
            }
            set
            {
                this._equipItem1 = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a player began a timed action (gather, capture).
    /// </summary>
    [Serializable, ProtoContract(Name="ResProgressBarMessage")]
    public class ResProgressBarMessage : IExtensible
    {
        /// <summary>
        /// Holds unknown fields so that a read followed by a rewrite keeps them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. Otherwise a value equal to the attribute's
        /// default would be dropped on write and replaced by this initializer on read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResProgressBar;
        private long _sendFrom;
        private long _sendTo;
        private long _playerID;
        private int _type;
        private long _builderID;
        /// <summary>
        /// An int of milliseconds tops out near 24.8 days. For example, 1500 is one and a half
        /// seconds.
        /// </summary>
        private int _lastTime;
        private int _loopTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags are fixed by the server's schema. Changing one breaks decoding of this push.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResProgressBar)]
        public Protos_Fight msgID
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

        [ProtoMember(4, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// Zero is the default and is not sent, so a missing type reads as 0.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// A builderID of 0 is never written, so receivers cannot tell it apart from an absent one.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="builderID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long builderID
        {
            get
            {
                return this._builderID;
            }
            set
            {
                this._builderID = value;
            }
        }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="lastTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int lastTime
        {
            get
            {
                return this._lastTime;
            }
            set
            {
                this._lastTime = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="loopTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int loopTime
        {
            get
            {
                return this._loopTime;
            }
            set
            {
                this._loopTime = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a timed action stopped.
    /// </summary>
    [Serializable, ProtoContract(Name="ResStopGatherMessage")]
    public class ResStopGatherMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResStopGather;
        private long _sendFrom;
        private long _sendTo;
        private long _personId;
        /// <summary>
        /// All three values default to 0, which is never written, so a receiver reads 0 for both
        /// unset and absent.
        /// </summary>
        private long _playerState;
        private long _builderID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResStopGather)]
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
        /// A state of 0 is indistinguishable from a missing field on the receiving side.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="playerState", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerState
        {
            get
            {
                return this._playerState;
            }
            set
            {
                this._playerState = value;
            }
        }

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
    }
}

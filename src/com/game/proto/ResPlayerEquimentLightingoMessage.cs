using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the equipment glow of a player (id ResPlayerEquimentLighting).
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerEquimentLightingoMessage")]
    public class ResPlayerEquimentLightingoMessage : IExtensible
    {
        /// <summary>
        /// Carries unknown-tag fields so they survive a read followed by a write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Keep equal to the DefaultValue on msgID. A default value is skipped on write, and an
        /// absent one reads back as this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerEquimentLighting;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private readonly List<LightingEffect> _Lighting = new List<LightingEffect>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerEquimentLighting)]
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
        /// The wire carries tag 5, not the name "Lighting". The reader appends into this list,
        /// which is therefore never null and is empty when absent.
        /// </summary>
        [ProtoMember(5, Name="Lighting", DataFormat=DataFormat.Default)]
        public List<LightingEffect> Lighting
        {
            get
            {
                return this._Lighting;
            }
        }
    }
}

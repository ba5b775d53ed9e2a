using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Meditation push with time and rewards.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMeditationTimersMessage")]
    public class ResMeditationTimersMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Matches the DefaultValue on msgID, so the id is normally not on the wire and the
        /// receiver takes it from this initializer.
        /// </summary>
        private Protos_Meditation _msgID = Protos_Meditation.ResMeditationTimers;
        private long _sendFrom;
        private long _sendTo;
        private int _meditationType;
        private int _timers;
        private readonly List<RewardGoods_M> _rewards = new List<RewardGoods_M>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Meditation.ResMeditationTimers)]
        public Protos_Meditation msgID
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
        /// Varint encoded, so a negative meditationType costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="meditationType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int meditationType
        {
            get
            {
                return this._meditationType;
            }
            set
            {
                this._meditationType = value;
            }
        }

        /// <summary>
        /// Zero equals the DefaultValue and is not written, so an absent timers field and a zero
        /// one decode the same.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="timers", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int timers
        {
            get
            {
                return this._timers;
            }
            set
            {
                this._timers = value;
            }
        }

        /// <summary>
        /// Read-only list filled by the decoder. Reusing an instance for a second decode appends
        /// the second batch of rewards after the first.
        /// </summary>
        [ProtoMember(6, Name="rewards", DataFormat=DataFormat.Default)]
        public List<RewardGoods_M> rewards
        {
            get
            {
                return this._rewards;
            }
        }
    }
}

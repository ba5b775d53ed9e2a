using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response with the rewards of a sweep.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSweepZoneMessage")]
    public class ResSweepZoneMessage : IExtensible
    {
        /// <summary>
        /// Holds fields from the stream that this class has no member for, so they are kept when
        /// the message is written out again.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID: a value equal to that default is not written, and
        /// the reader gets it back from this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResSweepZone;
        private long _sendFrom;
        private long _sendTo;
        private int _zoneModelID;
        private readonly List<RewardGoods> _goods = new List<RewardGoods>();
        private int _zoneSweepNeed;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResSweepZone)]
        public Protos_Zone msgID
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

        [ProtoMember(4, IsRequired=false, Name="zoneModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int zoneModelID
        {
            get
            {
                return this._zoneModelID;
            }
            set
            {
                this._zoneModelID = value;
            }
        }

        /// <summary>
        /// Getter only, and the list is created with the object, so the decoder appends entries to
        /// it; a message without goods gives an empty list, never null.
        /// </summary>
        [ProtoMember(5, Name="goods", DataFormat=DataFormat.Default)]
        public List<RewardGoods> goods
        {
            get
            {
                return this._goods;
            }
        }

        /// <summary>
        /// Zero is the default and is not written, so a receiver cannot tell zero from absent.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="zoneSweepNeed", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int zoneSweepNeed
        {
            get
            {
                return this._zoneSweepNeed;
            }
            set
            {
                this._zoneSweepNeed = value;
            }
        }
    }
}

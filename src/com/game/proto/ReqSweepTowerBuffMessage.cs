using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "sweep tower buff", id 128168 (Protos_Zone.ReqSweepTowerBuff).
    /// Payload from tag 4: costType, towerFloor.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSweepTowerBuffMessage")]
    public class ReqSweepTowerBuffMessage : IExtensible
    {
        /// <summary>
        /// Matches the DefaultValue on msgID. The id is left off the wire and restored by this
        /// initializer when read.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqSweepTowerBuff;
        private long _sendFrom;
        private long _sendTo;
        private int _costType;
        private int _towerFloor;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqSweepTowerBuff)]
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Payload starts at tag 4 after the header. A costType of 0 is omitted, and a negative one
        /// is a ten-byte varint.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="costType", DataFormat=DataFormat.TwosComplement)]
        public int costType
        {
            get
            {
                return this._costType;
            }
            set
            {
                this._costType = value;
            }
        }

        /// <summary>
        /// Tag 5 sits after costType. Renumbering either tag breaks peers that decode by tag, not
        /// by name.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="towerFloor", DataFormat=DataFormat.TwosComplement)]
        public int towerFloor
        {
            get
            {
                return this._towerFloor;
            }
            set
            {
                this._towerFloor = value;
            }
        }

        /// <summary>
        /// Holds unknown fields across a round trip. The store is created lazily.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

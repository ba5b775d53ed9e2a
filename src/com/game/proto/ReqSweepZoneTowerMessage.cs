using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "sweep zone tower", id 128166 (Protos_Zone.ReqSweepZoneTower).
    /// Payload from tag 4: towerFloor.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSweepZoneTowerMessage")]
    public class ReqSweepZoneTowerMessage : IExtensible
    {
        /// <summary>
        /// Same as the DefaultValue on msgID. The id is skipped on the wire and refilled by this
        /// initializer when read.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqSweepZoneTower;
        private long _sendFrom;
        private long _sendTo;
        private int _towerFloor;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqSweepZoneTower)]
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
        /// Single payload field at tag 4. Floor 0 is omitted, and a negative floor would be a
        /// ten-byte varint.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="towerFloor", DataFormat=DataFormat.TwosComplement)]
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
        /// Keeps unknown fields so a read and rewrite loses nothing. The store is created on
        /// demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

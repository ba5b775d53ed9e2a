using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "join zone queue", id 128172 (Protos_Zone.ReqJoinZoneQueue).
    /// Payload from tag 4: playerid, zoneApplyId.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqJoinZoneQueueMessage")]
    public class ReqJoinZoneQueueMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID. A member equal to its DefaultValue is not
        /// serialized, so the receiver relies on this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqJoinZoneQueue;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        private long _zoneApplyId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqJoinZoneQueue)]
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
        /// Payload tags 4 and 5 follow the shared header. Tag numbers, not the names, are what the
        /// peer matches.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        /// <summary>
        /// Zero is the default, so a zero zoneApplyId or playerid is not written and reads back the
        /// same as absent.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="zoneApplyId", DataFormat=DataFormat.TwosComplement)]
        public long zoneApplyId
        {
            get
            {
                return this._zoneApplyId;
            }
            set
            {
                this._zoneApplyId = value;
            }
        }

        /// <summary>
        /// Holds fields with undeclared tags so they survive reserialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "world boss exit", id 128122 (Protos_Zone.ReqWorldBossExit).
    /// Payload from tag 4: mapID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqWorldBossExitMessage")]
    public class ReqWorldBossExitMessage : IExtensible
    {
        /// <summary>
        /// Matches the msgID DefaultValue. The default id is not written and the reader restores it
        /// from this initializer.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqWorldBossExit;
        private long _sendFrom;
        private long _sendTo;
        private int _mapID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqWorldBossExit)]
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
        /// mapID at tag 4 is the only payload. A value of 0 is not written, so an omitted mapID and
        /// an explicit 0 decode the same. A negative value takes ten bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="mapID", DataFormat=DataFormat.TwosComplement)]
        public int mapID
        {
            get
            {
                return this._mapID;
            }
            set
            {
                this._mapID = value;
            }
        }

        /// <summary>
        /// Created lazily to keep unknown fields across round trips.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

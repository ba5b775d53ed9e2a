using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response: floors swept.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSweepZoneTowerMessage")]
    public class ResSweepZoneTowerMessage : IExtensible
    {
        /// <summary>
        /// Created only when GetExtensionObject is called with createIfMissing true; it keeps
        /// unknown fields through a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID; an equal value is left off the wire and
        /// restored from here on decode.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResSweepZoneTower;
        private long _sendFrom;
        private long _sendTo;
        private int _towerFloor;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResSweepZoneTower)]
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

        /// <summary>
        /// A floor of 0 is the default and is not sent; any other floor goes out as a plain varint.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="towerFloor", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}

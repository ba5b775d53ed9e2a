using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "reward", id 840205 (Protos_VIP.ReqReward).
    /// Payload from tag 4: vipLevel.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRewardMessage")]
    public class ReqRewardMessage : IExtensible
    {
        private Protos_VIP _msgID = Protos_VIP.ReqReward;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Left at 0 to match DefaultValue(0). A vipLevel of 0 is not written, so an absent tag 4
        /// and an explicit 0 look the same to the reader.
        /// </summary>
        private int _vipLevel;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_VIP.ReqReward)]
        public Protos_VIP msgID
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
        /// Tag 4 with varint wire type gives the key byte (4 &lt;&lt; 3) | 0 = 32. Changing the tag
        /// number breaks peers that still read vipLevel from 4.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement)]
        public int vipLevel
        {
            get
            {
                return this._vipLevel;
            }
            set
            {
                this._vipLevel = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

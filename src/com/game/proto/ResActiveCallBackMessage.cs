using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response: the reward of a call-back activity was taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResActiveCallBackMessage")]
    public class ResActiveCallBackMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with tags this class does not know, so they survive a read and a later
        /// write.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Zone _msgID = Protos_Zone.ResActiveCallBack;
        private long _sendFrom;
        private long _sendTo;
        private int _activeId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The DefaultValue must name the same member as the initializer of _msgID. A value equal
        /// to it is not written, and a reader gets it back only from that initializer.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResActiveCallBack)]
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
        /// Zero is not written, so an absent field reads back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="activeId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeId
        {
            get
            {
                return this._activeId;
            }
            set
            {
                this._activeId = value;
            }
        }
    }
}

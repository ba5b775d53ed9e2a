using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "active call back", id 128165 (Protos_Zone.ReqActiveCallBack).
    /// Payload from tag 4: activeId, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqActiveCallBackMessage")]
    public class ReqActiveCallBackMessage : IExtensible
    {
        /// <summary>
        /// The initializer matches DefaultValue, so the id is not written unless changed. Anything
        /// reading tag 1 off the raw bytes finds it missing.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ReqActiveCallBack;
        /// <summary>
        /// sendFrom and sendTo are 0 by default and omitted when left unset.
        /// </summary>
        private long _sendFrom;
        private long _sendTo;
        private int _activeId;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ReqActiveCallBack)]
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
        /// Payload tags follow the three header tags (1 to 3) used by the other requests here.
        /// Reusing one of those tags would clash.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="activeId", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// A zero type equals the default and is not sent, so the reader sees 0 either way.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

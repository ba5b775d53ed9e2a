using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "backpack list", id 255201 (Protos_Data.ReqBackpackList).
    /// Payload from tag 4: bagType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqBackpackListMessage")]
    public class ReqBackpackListMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue(Protos_Data.ReqBackpackList). The id is therefore omitted when
        /// serialized, and the reader relies on its own initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqBackpackList;
        private long _sendFrom;
        private long _sendTo;
        private int _bagType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqBackpackList)]
        public Protos_Data msgID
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
        /// First payload tag after the 1-3 header. A bagType of 0 equals the default and is not
        /// written, so the receiver cannot tell 0 from unset.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="bagType", DataFormat=DataFormat.TwosComplement)]
        public int bagType
        {
            get
            {
                return this._bagType;
            }
            set
            {
                this._bagType = value;
            }
        }

        /// <summary>
        /// Preserves fields with tags not declared in this class across decode and encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "compose", id 660222 (Protos_Equipment.ReqCompose).
    /// Payload from tag 4: BasePropIndex, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqComposeMessage")]
    public class ReqComposeMessage : IExtensible
    {
        /// <summary>
        /// Equal to DefaultValue(Protos_Equipment.ReqCompose). The id is not written on the wire,
        /// and the reader restores it from its initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqCompose;
        private long _sendFrom;
        private long _sendTo;
        private int _BasePropIndex;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqCompose)]
        public Protos_Equipment msgID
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
        /// Tags 4 and 5 follow the shared 1-3 header. The wire name "BasePropIndex" is capitalized
        /// unlike the other fields; renaming it changes the contract name but not the tag.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="BasePropIndex", DataFormat=DataFormat.TwosComplement)]
        public int BasePropIndex
        {
            get
            {
                return this._BasePropIndex;
            }
            set
            {
                this._BasePropIndex = value;
            }
        }

        /// <summary>
        /// A type of 0 equals the default and is not serialized. The same holds for BasePropIndex,
        /// so 0 and unset cannot be told apart.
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

        /// <summary>
        /// Unknown tags are stored here and re-emitted when this instance is serialized.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "app horse", id 666206 (Protos_Equipment.ReqAppHorse).
    /// Payload from tag 4: modelID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqAppHorseMessage")]
    public class ReqAppHorseMessage : IExtensible
    {
        /// <summary>
        /// The initializer equals DefaultValue, so msgID is skipped unless changed. This type
        /// restores it on read.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqAppHorse;
        /// <summary>
        /// An unset sender or target is 0 and adds no bytes.
        /// </summary>
        private long _sendFrom;
        private long _sendTo;
        private int _modelID;
        /// <summary>
        /// The extension object keeps undeclared tags through a round trip.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqAppHorse)]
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
        /// The first payload tag comes after the three header tags. A zero modelID equals the
        /// default and is not sent.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="modelID", DataFormat=DataFormat.TwosComplement)]
        public int modelID
        {
            get
            {
                return this._modelID;
            }
            set
            {
                this._modelID = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

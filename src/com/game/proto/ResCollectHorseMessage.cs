using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mount response with the mount collection sets.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCollectHorseMessage")]
    public class ResCollectHorseMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Equipment _msgID = Protos_Equipment.ResCollectHorse;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and created here, so collectList is never null and is empty when nothing is
        /// sent.
        /// </summary>
        private readonly List<CollectHorseInfo> _collectList = new List<CollectHorseInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResCollectHorse)]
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
        /// Has no setter. protobuf-net fills the existing list in wire order and writes nothing
        /// when it is empty.
        /// </summary>
        [ProtoMember(4, Name="collectList", DataFormat=DataFormat.Default)]
        public List<CollectHorseInfo> collectList
        {
            get
            {
                return this._collectList;
            }
        }
    }
}

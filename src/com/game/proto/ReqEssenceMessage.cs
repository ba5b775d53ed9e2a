using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "essence", id 660224 (Protos_Equipment.ReqEssence).
    /// Payload from tag 4: equipid.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEssenceMessage")]
    public class ReqEssenceMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID. protobuf-net does not write a member that equals
        /// its default, so the receiver sees this initializer instead.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqEssence;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and never null. Deserializing into an existing instance appends to this list
        /// rather than replacing it.
        /// </summary>
        private readonly List<long> _equipid = new List<long>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqEssence)]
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
        /// The list is not packed, so each id is written with its own tag 4 key. An empty list
        /// writes nothing.
        /// </summary>
        [ProtoMember(4, Name="equipid", DataFormat=DataFormat.TwosComplement)]
        public List<long> equipid
        {
            get
            {
                return this._equipid;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

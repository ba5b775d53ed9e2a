using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "luckturn table", id 881209 (Protos_Business.ReqLuckturnTable).
    /// Payload from tag 4: count.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqLuckturnTableMessage")]
    public class ReqLuckturnTableMessage : IExtensible
    {
        /// <summary>
        /// Must match the msgID DefaultValue. protobuf-net skips a member equal to its
        /// DefaultValue, so a mismatch would change what is actually sent.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ReqLuckturnTable;
        private long _sendFrom;
        private long _sendTo;
        private int _count;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ReqLuckturnTable)]
        public Protos_Business msgID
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
        /// A count of 0 is omitted rather than sent. As a two's-complement varint, 1 takes one
        /// byte, 200 takes two, and any negative count takes ten.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="count", DataFormat=DataFormat.TwosComplement)]
        public int count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        /// <summary>
        /// Unknown fields from the peer are kept here for round-tripping.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

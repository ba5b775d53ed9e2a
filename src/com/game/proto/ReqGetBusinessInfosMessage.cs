using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "get business infos", id 881201 (Protos_Business.ReqGetBusinessInfos).
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGetBusinessInfosMessage")]
    public class ReqGetBusinessInfosMessage : IExtensible
    {
        /// <summary>
        /// Must match the DefaultValue on msgID. protobuf-net does not write a member equal to its
        /// default, and the reader keeps this initializer.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ReqGetBusinessInfos;
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ReqGetBusinessInfos)]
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
        /// Unknown fields read off the wire are kept here and written back out, so newer fields
        /// survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

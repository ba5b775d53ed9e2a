/*
 * Holds a request that carries only the shared header: msgID preset to
 * Protos_Zone.ReqZoneLotteryClose, plus optional sendFrom and sendTo. No payload field follows tag
 * 3, so the message kind alone carries the request's meaning. protobuf-net writes each header
 * field only when it differs from its declared default, and unknown tags found while reading go
 * into the extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ReqZoneLotteryCloseMessage")]
    public class ReqZoneLotteryCloseMessage : IExtensible
    {

        public ReqZoneLotteryCloseMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ReqZoneLotteryClose;
        
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ReqZoneLotteryClose)]
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
        /// <summary>
        /// Tag 2 is a varint; sendFrom 300 encodes as 0x10 0xAC 0x02, and a value of 0 is left out
        /// because it equals the default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        private long _sendTo = default(long);
        
        [ProtoMember(3, IsRequired = false, Name = @"sendTo", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The extension store is created lazily by Extensible.GetExtensionObject; with
        /// createIfMissing false it stays empty until a reader stores unknown fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

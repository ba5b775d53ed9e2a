/*
 * Holds a request for protobuf-net with msgID preset to Protos_Zone.ReqZoneLottery, the optional
 * routing longs sendFrom and sendTo, and a required int itemIndex under tag 4. A caller sets
 * itemIndex and serializes the object, and the receiver reads the same tags back into a new
 * instance. Header fields still at their defaults are left off the wire, while itemIndex is always
 * sent.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ReqZoneLotteryMessage")]
    public class ReqZoneLotteryMessage : IExtensible
    {

        public ReqZoneLotteryMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ReqZoneLottery;
        
        /// <summary>
        /// Keep this default equal to the initializer, since a reader fills msgID from the
        /// initializer whenever tag 1 was omitted for matching the default.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ReqZoneLottery)]
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        [ProtoMember(2, IsRequired = false, Name = @"sendFrom", DataFormat = DataFormat.TwosComplement)]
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
        private int _itemIndex;
        
        /// <summary>
        /// TwosComplement writes a plain varint, so itemIndex 3 takes one byte after key 0x20,
        /// while a negative value such as -1 is sign-extended and takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"itemIndex", DataFormat = DataFormat.TwosComplement)]
        public int itemIndex
        {
            get { return _itemIndex; }
            set { _itemIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

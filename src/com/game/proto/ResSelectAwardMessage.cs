/*
 * Holds a response for protobuf-net with msgID preset to Protos_Zone.ResSelectAward, the optional
 * routing pair sendFrom and sendTo, a required int idx, an optional int type and an optional
 * string reward. The caller fills idx and, when needed, type and reward, then serializes the
 * object. Optional fields still at their defaults (0 or the empty string) are left off the wire.
 * Readers restore any missing field from its initializer, and keep tags this contract does not
 * know in the extension object.
 */
using System;
using ProtoBuf;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResSelectAwardMessage")]
    public class ResSelectAwardMessage : IExtensible
    {

        public ResSelectAwardMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResSelectAward;
        
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResSelectAward)]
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
        private int _idx;
        
        /// <summary>
        /// Required, so idx is written even at 0; with key 0x20 the value 7 becomes 0x20 0x07.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"idx", DataFormat = DataFormat.TwosComplement)]
        public int idx
        {
            get { return _idx; }
            set { _idx = value; }
        }
        private int _type = default(int);
        
        /// <summary>
        /// Optional with default 0, so type 0 is not sent and a reader that finds no tag 5 keeps 0
        /// from the initializer.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Starts as string.Empty, not null, so a message read without tag 6 gives an empty string
        /// to callers.
        /// </summary>
        private string _reward = string.Empty;
        
        /// <summary>
        /// Tag 6 is length-delimited; reward "ab" encodes as 0x32 0x02 0x61 0x62, and an empty
        /// string is omitted because it equals the default "".
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoMember(6, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        public string reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

/*
 * Holds a response for protobuf-net: msgID preset to Protos_Zone.ResZoneLotteryClose, the optional
 * routing pair sendFrom and sendTo, and a repeated list of RewardGoods under tag 4. The caller
 * adds entries to rewards and serializes the object. Each entry is written as a separate
 * length-prefixed RewardGoods sub-message, and the list order is kept on the wire. A reader adds
 * the entries back in the same order, and any tag not declared here goes to the extension object.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.game.proto;
namespace com.game.proto
{
    [Serializable, ProtoContract(Name = @"ResZoneLotteryCloseMessage")]
    public class ResZoneLotteryCloseMessage : IExtensible
    {

        public ResZoneLotteryCloseMessage() {}
        
        private Protos_Zone _msgID = Protos_Zone.ResZoneLotteryClose;
        
        [global::System.ComponentModel.DefaultValueAttribute(Protos_Zone.ResZoneLotteryClose)]
        [ProtoMember(1, IsRequired = false, Name = @"msgID", DataFormat = DataFormat.TwosComplement)]
        public Protos_Zone msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        private long _sendFrom = default(long);
        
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
        /// <summary>
        /// Readonly and never null, so the list is filled through the getter; there is no setter
        /// for swapping in another list.
        /// </summary>
        private readonly List<RewardGoods> _rewards = new List<RewardGoods>();
        
        /// <summary>
        /// Each item gets its own key 0x22 and length prefix; two rewards produce two tag-4 fields,
        /// and an empty list produces none.
        /// </summary>
        [ProtoMember(4, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<RewardGoods> rewards
        {
            get { return _rewards; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}

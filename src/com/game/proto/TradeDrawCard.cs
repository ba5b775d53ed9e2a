/*
 * Carries draw-card state as a protobuf-net message nested in GuildBaseInfoData.DrawCard. It holds
 * two optional numbers and a repeated list of Card entries. Every member is optional, so a fresh
 * instance serializes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeDrawCard")]
    public class TradeDrawCard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// CoolingTime and StoneNum values equal to 0 are not written.
        /// </summary>
        private long _CoolingTime = default(long);
        private int _StoneNum = default(int);
        /// <summary>
        /// Reading appends to this list and never clears it, so deserializing into an instance that
        /// already holds cards adds to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.game.proto.Card> _CardList = new global::System.Collections.Generic.List<com.game.proto.Card>();
        private global::ProtoBuf.IExtension extensionObject;
        public TradeDrawCard()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CoolingTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long CoolingTime
        {
            get { return _CoolingTime; }
            set { _CoolingTime = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"StoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int StoneNum
        {
            get { return _StoneNum; }
            set { _StoneNum = value; }
        }
        /// <summary>
        /// Each Card is written as a separate tag-3 entry with key byte 26, keeping list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"CardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<com.game.proto.Card> CardList
        {
            get { return _CardList; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

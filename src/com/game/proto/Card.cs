/*
 * Carries one card entry as a protobuf-net message nested in TradeDrawCard.CardList. The
 * attributes map each property to a wire tag that both peers must agree on. Unknown tags are kept
 * in the extension object, so they survive a read followed by a re-write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Card")]
    public class Card : global::ProtoBuf.IExtensible
    {
        private int _CardPos;
        private int _CardIndex;
        private int _Cardnum = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public Card()
        {
        }

        /// <summary>
        /// Required members are written even when zero. A CardPos of 3 goes out as key byte 8 (tag
        /// 1, varint) followed by the byte 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CardPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CardPos
        {
            get { return _CardPos; }
            set { _CardPos = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CardIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int CardIndex
        {
            get { return _CardIndex; }
            set { _CardIndex = value; }
        }
        /// <summary>
        /// A Cardnum equal to 0 is skipped when writing, so a reader sees 0 whether the value was
        /// sent or not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Cardnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Cardnum
        {
            get { return _Cardnum; }
            set { _Cardnum = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

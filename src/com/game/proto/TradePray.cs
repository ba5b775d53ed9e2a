/*
 * Carries pray state as a protobuf-net message nested in GuildBaseInfoData.Pray. It holds two
 * repeated lists, of TradePrayItem and PrayRewardItem, and a required count. The lists take tags 1
 * and 2, and PrayNum comes last at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradePray")]
    public class TradePray : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// _PrayNum starts at 0 and, being required, is written even then. It is set independently
        /// of the list lengths.
        /// </summary>
        private int _PrayNum;
        /// <summary>
        /// Both lists are readonly and filled by appending during reading. An empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<com.game.proto.TradePrayItem> _PrayList = new global::System.Collections.Generic.List<com.game.proto.TradePrayItem>();
        private readonly global::System.Collections.Generic.List<com.game.proto.PrayRewardItem> _PrayRewardList = new global::System.Collections.Generic.List<com.game.proto.PrayRewardItem>();
        private global::ProtoBuf.IExtension extensionObject;
        public TradePray()
        {
        }

        [global::ProtoBuf.ProtoMember(1, Name=@"PrayList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<com.game.proto.TradePrayItem> PrayList
        {
            get { return _PrayList; }
        }

        [global::ProtoBuf.ProtoMember(2, Name=@"PrayRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<com.game.proto.PrayRewardItem> PrayRewardList
        {
            get { return _PrayRewardList; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"PrayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PrayNum
        {
            get { return _PrayNum; }
            set { _PrayNum = value; }
        }

        /// <summary>
        /// Unknown tags go to this message's own store, separate from those of its list items.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

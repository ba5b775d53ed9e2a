/*
 * Describes one pray reward entry as a protobuf-net message carried in TradePray.PrayRewardList.
 * IsReward and PrayType must be sent, while PrayIndex is optional.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrayRewardItem")]
    public class PrayRewardItem : global::ProtoBuf.IExtensible
    {
        private int _IsReward;
        private int _PrayType;
        private int _PrayIndex = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public PrayRewardItem()
        {
        }

        /// <summary>
        /// IsReward is an int, not a bool, so any 32-bit value round-trips. Because it is required,
        /// even 0 is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsReward
        {
            get { return _IsReward; }
            set { _IsReward = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PrayType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PrayType
        {
            get { return _PrayType; }
            set { _PrayType = value; }
        }
        /// <summary>
        /// A PrayIndex of 0 is left off the wire and comes back as 0 from the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PrayIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int PrayIndex
        {
            get { return _PrayIndex; }
            set { _PrayIndex = value; }
        }

        /// <summary>
        /// Holds unknown tags from the peer, so re-serializing this item keeps them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

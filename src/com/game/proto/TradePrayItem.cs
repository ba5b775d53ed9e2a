/*
 * Describes one pray option as a protobuf-net message held in TradePray.PrayList. IsPray and
 * PrayType are required ints, and Gold, Contribution, Stone and VIP are optional ints that default
 * to 0. Unknown tags are kept for round-tripping.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradePrayItem")]
    public class TradePrayItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required members have no initializer and start at 0, yet they are still written at 0.
        /// </summary>
        private int _IsPray;
        private int _PrayType;
        private int _Gold = default(int);
        private int _Contribution = default(int);
        private int _Stone = default(int);
        private int _VIP = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public TradePrayItem()
        {
        }

        /// <summary>
        /// IsPray is an int rather than a bool, so the wire carries any 32-bit value and no range
        /// is checked here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"IsPray", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int IsPray
        {
            get { return _IsPray; }
            set { _IsPray = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"PrayType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PrayType
        {
            get { return _PrayType; }
            set { _PrayType = value; }
        }
        /// <summary>
        /// The four optional ints are omitted at 0. An item with only IsPray and PrayType set
        /// serializes as two key-value pairs, which is four bytes when both values are between 0
        /// and 127.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Gold
        {
            get { return _Gold; }
            set { _Gold = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Contribution
        {
            get { return _Contribution; }
            set { _Contribution = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int Stone
        {
            get { return _Stone; }
            set { _Stone = value; }
        }
        /// <summary>
        /// A negative VIP would take ten bytes, because TwosComplement does not zigzag-encode.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"VIP", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int VIP
        {
            get { return _VIP; }
            set { _VIP = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

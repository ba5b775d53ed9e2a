/*
 * Defines two protobuf-net messages. TradeBuilding is carried inside GuildBaseInfoData.Building
 * and ResGuildBuildMessage.Building; BuildingUpItem is a small type, number and index record.
 * TradeBuilding has seven required members and one optional member, and BuildingUpItem has one
 * required and two optional. The ProtoContract names, not the class or file names, set the schema
 * message names. Each class keeps unknown tags in its own extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TradeBuilding")]
    public class TradeBuilding : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The required members start at 0 or null and are written on every serialization, even
        /// when zero.
        /// </summary>
        private int _BuildingType;
        private int _BuildingCurLv;
        private int _BuildingMaxLv;
        private long _BuildingLvUpTime;
        private int _BuildingDesc;
        private int _BuildingActive;
        /// <summary>
        /// _BuildingUpList is a plain string even though it is required. It stays null until set or
        /// read, and the format of its content is left to the code that fills it.
        /// </summary>
        private string _BuildingUpList;
        /// <summary>
        /// _downTime is the only optional member of TradeBuilding, and a value of 0 is omitted when
        /// writing.
        /// </summary>
        private int _downTime = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public TradeBuilding()
        {
        }

        /// <summary>
        /// BuildingType, with tag 1 and the varint wire type, gets key byte 8, and BuildingCurLv
        /// gets key byte 16.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"BuildingType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuildingType
        {
            get { return _BuildingType; }
            set { _BuildingType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"BuildingCurLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuildingCurLv
        {
            get { return _BuildingCurLv; }
            set { _BuildingCurLv = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"BuildingMaxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuildingMaxLv
        {
            get { return _BuildingMaxLv; }
            set { _BuildingMaxLv = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"BuildingLvUpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long BuildingLvUpTime
        {
            get { return _BuildingLvUpTime; }
            set { _BuildingLvUpTime = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BuildingDesc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuildingDesc
        {
            get { return _BuildingDesc; }
            set { _BuildingDesc = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BuildingActive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int BuildingActive
        {
            get { return _BuildingActive; }
            set { _BuildingActive = value; }
        }
        /// <summary>
        /// Strings are written as UTF-8 with a length prefix: key byte (7 &lt;&lt; 3) | 2 = 58,
        /// then the byte count, then the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"BuildingUpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string BuildingUpList
        {
            get { return _BuildingUpList; }
            set { _BuildingUpList = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"downTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int downTime
        {
            get { return _downTime; }
            set { _downTime = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// BuildingUpItem numbers its tags from 1, independently of TradeBuilding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildingUpItem")]
    public class BuildingUpItem : global::ProtoBuf.IExtensible
    {
        private int _type;
        private int _number = default(int);
        private int _index = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        public BuildingUpItem()
        {
        }

        /// <summary>
        /// type is required and written even when 0, while number and index follow the rule of
        /// skipping a value equal to the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Each class owns its own extension store, so unknown tags read into a BuildingUpItem are
        /// re-written only with that item.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

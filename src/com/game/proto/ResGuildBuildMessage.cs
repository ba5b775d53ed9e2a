/*
 * Models the reply to a guild-building request as a protobuf-net message. It has the same header
 * layout as ReqGuildBuildMessage, with msgID defaulting to Protos_Chat.ResGuildBuild. It also
 * carries a required type and an optional TradeBuilding snapshot in Building, which is null when
 * the sender left it out.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuildBuildMessage")]
    public class ResGuildBuildMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An id equal to Protos_Chat.ResGuildBuild is not written, and reading restores it from
        /// this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBuild;
        private long _sendFrom = default(long);
        private long _sendTo = default(long);
        private int _type;
        /// <summary>
        /// _Building starts null. Only a non-null building is written, as a length-prefixed
        /// sub-message under tag 5 with key byte 42.
        /// </summary>
        private com.game.proto.TradeBuilding _Building = null;
        private global::ProtoBuf.IExtension extensionObject;
        public ResGuildBuildMessage()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Protos_Chat.ResGuildBuild)]
        public Protos_Chat msgID
        {
            get { return _msgID; }
            set { _msgID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sendFrom", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sendFrom
        {
            get { return _sendFrom; }
            set { _sendFrom = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendTo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long sendTo
        {
            get { return _sendTo; }
            set { _sendTo = value; }
        }
        /// <summary>
        /// type is required and written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public com.game.proto.TradeBuilding Building
        {
            get { return _Building; }
            set { _Building = value; }
        }

        /// <summary>
        /// Unknown tags, including any inside the nested TradeBuilding, are kept by the extension
        /// object of whichever class read them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

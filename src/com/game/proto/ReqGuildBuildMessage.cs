/*
 * Models a guild-building request as a protobuf-net message. It carries a message id defaulting to
 * Protos_Chat.ReqGuildBuild, optional sender and receiver ids, and two required ints set by the
 * caller.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;
namespace com.game.proto
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuildBuildMessage")]
    public class ReqGuildBuildMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because _msgID starts at the same value as its DefaultValue, an unchanged id is not
        /// written. The receiver's constructor restores it, so both ends must share that default.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildBuild;
        /// <summary>
        /// sendFrom and sendTo values of 0 are omitted and read back as 0.
        /// </summary>
        private long _sendFrom = default(long);
        private long _sendTo = default(long);
        private int _type;
        private int _buildingtype;
        private global::ProtoBuf.IExtension extensionObject;
        public ReqGuildBuildMessage()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msgID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(Protos_Chat.ReqGuildBuild)]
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
        /// type and buildingtype are required, so they are written even when 0 and need to be set
        /// before serializing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buildingtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildingtype
        {
            get { return _buildingtype; }
            set { _buildingtype = value; }
        }

        /// <summary>
        /// Keeps tags this class does not know, so relaying the message forwards them unchanged.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

}

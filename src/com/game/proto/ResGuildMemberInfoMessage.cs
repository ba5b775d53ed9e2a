using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push with changed members.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildMemberInfoMessage")]
    public class ResGuildMemberInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Chat _msgID = Protos_Chat.ResGuildMemberInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// 1 covers both add and update, so an entry may be a member already held. The unwritten
        /// default 0 matches neither listed mode.
        /// </summary>
        private int _joinType;
        /// <summary>
        /// protobuf-net fills this existing list because it has no setter. Reading into a reused
        /// instance appends members.
        /// </summary>
        private readonly List<GuildMemberBaseData> _memberList = new List<GuildMemberBaseData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildMemberInfo)]
        public Protos_Chat msgID
        {
            get
            {
                return this._msgID;
            }
            set
            {
                this._msgID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get
            {
                return this._sendFrom;
            }
            set
            {
                this._sendFrom = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get
            {
                return this._sendTo;
            }
            set
            {
                this._sendTo = value;
            }
        }

        /// <summary>
        /// 1 add or update, 2 remove.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="joinType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int joinType
        {
            get
            {
                return this._joinType;
            }
            set
            {
                this._joinType = value;
            }
        }

        /// <summary>
        /// An empty list writes nothing, so a message with no changed members carries only the
        /// header and joinType.
        /// </summary>
        [ProtoMember(5, Name="memberList", DataFormat=DataFormat.Default)]
        public List<GuildMemberBaseData> memberList
        {
            get
            {
                return this._memberList;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response with the guild list.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildListMessage")]
    public class ResGuildListMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Chat _msgID = Protos_Chat.ResGuildList;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Only 3 (full list) and 2 (remove) are listed here, with no add mode. The unwritten
        /// default 0 matches neither.
        /// </summary>
        private int _joinType;
        /// <summary>
        /// Has no setter, so deserializing into a reused instance appends to the guilds already
        /// held rather than replacing them.
        /// </summary>
        private readonly List<GuildBaseInfoData> _guildList = new List<GuildBaseInfoData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildList)]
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
        /// 3 full list, 2 remove these.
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
        /// An empty list writes nothing. A removal with no guilds cannot be told apart from a
        /// message that carries no list.
        /// </summary>
        [ProtoMember(5, Name="guildList", DataFormat=DataFormat.Default)]
        public List<GuildBaseInfoData> guildList
        {
            get
            {
                return this._guildList;
            }
        }
    }
}

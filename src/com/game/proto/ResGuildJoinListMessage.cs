using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push with the applicants.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildJoinListMessage")]
    public class ResGuildJoinListMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Chat _msgID = Protos_Chat.ResGuildJoinList;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The default 0 is never written and matches none of the three listed modes, so a sender
        /// must set 1, 2 or 3 explicitly.
        /// </summary>
        private int _joinType;
        /// <summary>
        /// Read-only with no setter, so protobuf-net fills this existing list. Deserializing into a
        /// reused instance appends to the entries already there.
        /// </summary>
        private readonly List<GuildApplicantData> _guildApplicantList = new List<GuildApplicantData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildJoinList)]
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
        /// 3 full list, 2 remove, 1 add.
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
        /// An empty list writes nothing. A full list (joinType 3) with no applicants looks the same
        /// on the wire as a message without the list.
        /// </summary>
        [ProtoMember(5, Name="guildApplicantList", DataFormat=DataFormat.Default)]
        public List<GuildApplicantData> guildApplicantList
        {
            get
            {
                return this._guildApplicantList;
            }
        }
    }
}

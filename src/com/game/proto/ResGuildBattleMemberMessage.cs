using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response with the fighters of a guild.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildBattleMemberMessage")]
    public class ResGuildBattleMemberMessage : IExtensible
    {
        /// <summary>
        /// Unknown wire fields survive here across re-encoding.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Equal to msgID's DefaultValue, so this ID is normally omitted and supplied by the
        /// receiver's own initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBattleMember;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Never replaced; merging into an existing instance appends fighters to the entries
        /// already present.
        /// </summary>
        private readonly List<GuildMemberBaseData> _MemberList = new List<GuildMemberBaseData>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBattleMember)]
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
        /// Field 4 here, where the other member lists in this namespace use 5; the number, not the
        /// name, is what gets matched.
        /// </summary>
        [ProtoMember(4, Name="MemberList", DataFormat=DataFormat.Default)]
        public List<GuildMemberBaseData> MemberList
        {
            get
            {
                return this._MemberList;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response with the guilds enrolled for the guild war.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildBattleEnrollMessage")]
    public class ResGuildBattleEnrollMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Same value as the DefaultValue on msgID; changing one without the other alters what is
        /// written.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBattleEnroll;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Milliseconds, so 90000 is 90 seconds; 0 is the default, is not sent, and is what an
        /// absent field reads as.
        /// </summary>
        private long _LastTime;
        /// <summary>
        /// readonly because decoding fills this instance in place rather than assigning a new list.
        /// </summary>
        private readonly List<GuildBattleInfo> _GuildList = new List<GuildBattleInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBattleEnroll)]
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
        /// Milliseconds left to enrol.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="LastTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long LastTime
        {
            get
            {
                return this._LastTime;
            }
            set
            {
                this._LastTime = value;
            }
        }

        /// <summary>
        /// Repeated field 5; each entry is a length-prefixed GuildBattleInfo, and an empty list
        /// sends nothing.
        /// </summary>
        [ProtoMember(5, Name="GuildList", DataFormat=DataFormat.Default)]
        public List<GuildBattleInfo> GuildList
        {
            get
            {
                return this._GuildList;
            }
        }
    }
}

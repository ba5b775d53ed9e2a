using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push: the player was invited.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildInviteMessage")]
    public class ResGuildInviteMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields unknown to this class so a forwarded invite retains them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal msgID's DefaultValue; a matching value is not written, and the receiver
        /// relies on this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildInvite;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// The guild id and inviter id are separate fields 4 and 8; both default to 0 and are
        /// omitted when 0.
        /// </summary>
        private long _guildID;
        /// <summary>
        /// String fields start at the declared default, so they are never null after decoding a
        /// message that lacks them.
        /// </summary>
        private string _guildName = "";
        private int _level;
        private int _rank;
        private long _inviterID;
        private string _inviterName = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildInvite)]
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

        [ProtoMember(4, IsRequired=false, Name="guildID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long guildID
        {
            get
            {
                return this._guildID;
            }
            set
            {
                this._guildID = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="guildName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string guildName
        {
            get
            {
                return this._guildName;
            }
            set
            {
                this._guildName = value;
            }
        }

        /// <summary>
        /// level and rank default to 0; a 0 is never sent, so a reader sees 0 when the field is
        /// missing.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        /// <summary>
        /// Varint long: an id of 200 takes two bytes, 100 takes one.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="inviterID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long inviterID
        {
            get
            {
                return this._inviterID;
            }
            set
            {
                this._inviterID = value;
            }
        }

        /// <summary>
        /// Length-prefixed UTF-8; a name equal to the default is not transmitted.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="inviterName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string inviterName
        {
            get
            {
                return this._inviterName;
            }
            set
            {
                this._inviterName = value;
            }
        }
    }
}

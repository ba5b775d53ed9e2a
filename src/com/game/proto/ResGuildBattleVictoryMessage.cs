using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push: an area of the war was taken.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildBattleVictoryMessage")]
    public class ResGuildBattleVictoryMessage : IExtensible
    {
        /// <summary>
        /// Holds undeclared fields so re-encoding this push keeps them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must match msgID's DefaultValue; a matching value is omitted when sent.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildBattleVictory;
        private long _sendFrom;
        private long _sendTo;
        private long _victoryID;
        /// <summary>
        /// Starts as the declared default, so a message without field 5 still yields a non-null
        /// name.
        /// </summary>
        private string _guildname = "";
        /// <summary>
        /// 0 is neither side; it is the default, is not transmitted, and is what a missing field
        /// reads as.
        /// </summary>
        private int _group;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildBattleVictory)]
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
        /// A 64-bit varint; ids up to 127 fit in one byte, negatives always cost ten.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="victoryID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long victoryID
        {
            get
            {
                return this._victoryID;
            }
            set
            {
                this._victoryID = value;
            }
        }

        /// <summary>
        /// Sent as a length-prefixed UTF-8 string.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="guildname", DataFormat=DataFormat.Default), DefaultValue("")]
        public string guildname
        {
            get
            {
                return this._guildname;
            }
            set
            {
                this._guildname = value;
            }
        }

        /// <summary>
        /// 1 side A, 2 side B.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="group", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int group
        {
            get
            {
                return this._group;
            }
            set
            {
                this._group = value;
            }
        }
    }
}

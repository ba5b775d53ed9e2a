using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Chat push: a monster says something.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMonsterTalkMessage")]
    public class ResMonsterTalkMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields with unknown tags so re-encoding does not drop them.
        /// </summary>
        private IExtension extensionObject;
        private Protos_Chat _msgID = Protos_Chat.ResMonsterTalk;
        private long _sendFrom;
        private long _sendTo;
        private long _monsterID;
        private int _contentIndex;
        /// <summary>
        /// Starts as "" so that a message without a content field does not leave content null.
        /// </summary>
        private string _content = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResMonsterTalk)]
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
        /// A monsterID of 0 equals the default and is omitted, so it decodes the same as a missing
        /// id.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="monsterID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long monsterID
        {
            get
            {
                return this._monsterID;
            }
            set
            {
                this._monsterID = value;
            }
        }

        /// <summary>
        /// Text id; 0 means use content.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="contentIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int contentIndex
        {
            get
            {
                return this._contentIndex;
            }
            set
            {
                this._contentIndex = value;
            }
        }

        /// <summary>
        /// A content equal to its DefaultValue is not written, just as a zero contentIndex is not.
        /// Either can therefore be absent on the wire.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="content", DataFormat=DataFormat.Default), DefaultValue("")]
        public string content
        {
            get
            {
                return this._content;
            }
            set
            {
                this._content = value;
            }
        }
    }
}

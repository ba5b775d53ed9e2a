using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Chat push: a notice for the player.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPersonalNoticeMessage")]
    public class ResPersonalNoticeMessage : IExtensible
    {
        /// <summary>
        /// Stores fields with tags this class lacks, so they are not lost on rewrite.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. A matching value is skipped on write, and
        /// the reader falls back to this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResPersonalNotice;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        /// <summary>
        /// Starts as "" to match DefaultValue(""). An empty content is then not written, and an
        /// absent one reads back as "" rather than null.
        /// </summary>
        private string _content = "";
        private int _contentIndex;
        private readonly List<string> _values = new List<string>();
        private NoticePush _noticePush;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResPersonalNotice)]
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

        [ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="content", DataFormat=DataFormat.Default), DefaultValue("")]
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

        /// <summary>
        /// Text id; 0 means use content as it is.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="contentIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// Strings keep their wire order. The reader appends into this fixed list, so it is empty
        /// rather than null when absent.
        /// </summary>
        [ProtoMember(7, Name="values", DataFormat=DataFormat.Default)]
        public List<string> values
        {
            get
            {
                return this._values;
            }
        }

        /// <summary>
        /// Null by default and not written when null. A reader gets null when the field is missing,
        /// so check before use.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="noticePush", DataFormat=DataFormat.Default), DefaultValue(null)]
        public NoticePush noticePush
        {
            get
            {
                return this._noticePush;
            }
            set
            {
                this._noticePush = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One mail of the mailbox, as listed, added and kept in DataManager.MyMailList.
    /// </summary>
    [Serializable, ProtoContract(Name="MailItem")]
    public class MailItem : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private long _mailID;
        private int _mailType;
        private int _mailState;
        /// <summary>
        /// accessory and goodsList are sent separately. Nothing in this class keeps the flag in
        /// step with the list's count.
        /// </summary>
        private bool _accessory;
        private long _delTime;
        private int _sendNameID;
        /// <summary>
        /// Strings start as "" to match their DefaultValue(""). With sendNameID at 0 and no
        /// sendName sent, the sender reads as empty.
        /// </summary>
        private string _sendName = "";
        private int _titleID;
        private string _titleStr = "";
        private int _textID;
        private string _mailStr = "";
        /// <summary>
        /// Both lists are read-only and never null. Decoding appends to them, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<string> _mailStrList = new List<string>();
        private readonly List<MailGoods> _goodsList = new List<MailGoods>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// mailID is a long varint. A zero id is the default and is not sent.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="mailID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long mailID
        {
            get
            {
                return this._mailID;
            }
            set
            {
                this._mailID = value;
            }
        }

        /// <summary>
        /// Mail kind; 2 is system mail, whose body is not word-filtered.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="mailType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mailType
        {
            get
            {
                return this._mailType;
            }
            set
            {
                this._mailType = value;
            }
        }

        /// <summary>
        /// 1 unread, 2 read.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="mailState", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mailState
        {
            get
            {
                return this._mailState;
            }
            set
            {
                this._mailState = value;
            }
        }

        /// <summary>
        /// True while the mail still carries attachments.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="accessory", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool accessory
        {
            get
            {
                return this._accessory;
            }
            set
            {
                this._accessory = value;
            }
        }

        /// <summary>
        /// Server time in seconds at which the mail is deleted.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="delTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long delTime
        {
            // delTime is a long in seconds. At the default of 0 the field is not sent.
            get
            {
                return this._delTime;
            }
            set
            {
                this._delTime = value;
            }
        }

        /// <summary>
        /// Text id of the sender name; 0 means use sendName.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="sendNameID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int sendNameID
        {
            get
            {
                return this._sendNameID;
            }
            set
            {
                this._sendNameID = value;
            }
        }

        /// <summary>
        /// sendName is only used when sendNameID is 0. An empty name is the default and is not
        /// written.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="sendName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string sendName
        {
            get
            {
                return this._sendName;
            }
            set
            {
                this._sendName = value;
            }
        }

        /// <summary>
        /// Text id of the title; 0 means use titleStr as it is.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="titleID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int titleID
        {
            get
            {
                return this._titleID;
            }
            set
            {
                this._titleID = value;
            }
        }

        /// <summary>
        /// titleStr is only used when titleID is 0. With both at their defaults, the title reads as
        /// empty.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="titleStr", DataFormat=DataFormat.Default), DefaultValue("")]
        public string titleStr
        {
            get
            {
                return this._titleStr;
            }
            set
            {
                this._titleStr = value;
            }
        }

        /// <summary>
        /// Text id of the body; 0 means use mailStr as it is.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="textID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int textID
        {
            get
            {
                return this._textID;
            }
            set
            {
                this._textID = value;
            }
        }

        /// <summary>
        /// mailStr is only used when textID is 0. Otherwise the body text comes from textID with
        /// mailStrList filled in.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="mailStr", DataFormat=DataFormat.Default), DefaultValue("")]
        public string mailStr
        {
            get
            {
                return this._mailStr;
            }
            set
            {
                this._mailStr = value;
            }
        }

        /// <summary>
        /// Values filled into the body text named by textID.
        /// </summary>
        [ProtoMember(12, Name="mailStrList", DataFormat=DataFormat.Default)]
        public List<string> mailStrList
        {
            get
            {
                return this._mailStrList;
            }
        }

        [ProtoMember(13, Name="goodsList", DataFormat=DataFormat.Default)]
        public List<MailGoods> goodsList
        {
            get
            {
                return this._goodsList;
            }
        }
    }
}

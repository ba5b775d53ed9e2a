using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Chat push: one chat line.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChatMessage")]
    public class ResChatMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A skipped field 1 leaves this initializer in
        /// place, so if the two differ, the ID read back changes.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResChat;
        private long _sendFrom;
        private long _sendTo;
        private int _chatType;
        private long _sendPlayerID;
        /// <summary>
        /// The three strings start as "", the same as their DefaultValue(""). A missing name or
        /// content field then reads as empty, not null, and an empty string is not written.
        /// </summary>
        private string _sendPlayerName = "";
        private long _toPlayerID;
        private string _toPlayerName = "";
        private string _content = "";
        private int _camp;
        private int _vipLevel;
        private int _isgm;
        /// <summary>
        /// goodsID is a long and goodsModelID an int. They are separate fields 13 and 14 and must
        /// each keep their number.
        /// </summary>
        private long _goodsID;
        private int _goodsModelID;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResChat)]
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
        /// Fields 1 to 14 are the wire contract with the peer. Renumbering or reusing one breaks
        /// decoding on the other side.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="chatType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int chatType
        {
            get
            {
                return this._chatType;
            }
            set
            {
                this._chatType = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="sendPlayerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendPlayerID
        {
            get
            {
                return this._sendPlayerID;
            }
            set
            {
                this._sendPlayerID = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="sendPlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string sendPlayerName
        {
            get
            {
                return this._sendPlayerName;
            }
            set
            {
                this._sendPlayerName = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="toPlayerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long toPlayerID
        {
            get
            {
                return this._toPlayerID;
            }
            set
            {
                this._toPlayerID = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="toPlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string toPlayerName
        {
            get
            {
                return this._toPlayerName;
            }
            set
            {
                this._toPlayerName = value;
            }
        }

        /// <summary>
        /// An empty content is left off the wire, so a reader cannot tell it apart from a message
        /// that never had field 9.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="content", DataFormat=DataFormat.Default), DefaultValue("")]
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
        /// camp, vipLevel and isgm are varints with default 0. A zero is not written, and it reads
        /// back as 0.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="camp", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int camp
        {
            get
            {
                return this._camp;
            }
            set
            {
                this._camp = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="vipLevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int vipLevel
        {
            get
            {
                return this._vipLevel;
            }
            set
            {
                this._vipLevel = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="isgm", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int isgm
        {
            get
            {
                return this._isgm;
            }
            set
            {
                this._isgm = value;
            }
        }

        /// <summary>
        /// A zero goodsID is not written and reads back as 0, the same as when the sender left it
        /// out.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="goodsID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long goodsID
        {
            get
            {
                return this._goodsID;
            }
            set
            {
                this._goodsID = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="goodsModelID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsModelID
        {
            get
            {
                return this._goodsModelID;
            }
            set
            {
                this._goodsModelID = value;
            }
        }
    }
}

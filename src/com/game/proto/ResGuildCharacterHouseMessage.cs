using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild push with a character-house result.
    /// </summary>
    [Serializable, ProtoContract(Name="ResGuildCharacterHouseMessage")]
    public class ResGuildCharacterHouseMessage : IExtensible
    {
        /// <summary>
        /// Undeclared wire fields are kept here for re-encoding.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Equal to msgID's DefaultValue, so the ID is normally left off the wire.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResGuildCharacterHouse;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// All four payload fields start at zero or the declared string default, and values equal
        /// to their defaults are not sent.
        /// </summary>
        private int _number;
        private string _playerName = "";
        private int _goodsindex;
        private int _goodsnumber;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResGuildCharacterHouse)]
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
        /// Field numbers 4 to 7 are the contract with the sender; reordering properties is
        /// harmless, changing a number is not.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="number", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string playerName
        {
            get
            {
                return this._playerName;
            }
            set
            {
                this._playerName = value;
            }
        }

        /// <summary>
        /// Plain varint int: a negative index is sign-extended and takes ten bytes on the wire.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="goodsindex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsindex
        {
            get
            {
                return this._goodsindex;
            }
            set
            {
                this._goodsindex = value;
            }
        }

        /// <summary>
        /// A count of 0 is not transmitted and reads back as 0.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="goodsnumber", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int goodsnumber
        {
            get
            {
                return this._goodsnumber;
            }
            set
            {
                this._goodsnumber = value;
            }
        }
    }
}

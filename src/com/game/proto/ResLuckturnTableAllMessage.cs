using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Business push: what a player drew on the lucky wheel.
    /// </summary>
    [Serializable, ProtoContract(Name="ResLuckturnTableAllMessage")]
    public class ResLuckturnTableAllMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, since the default is not sent and a reader
        /// restores it only from here.
        /// </summary>
        private Protos_Business _msgID = Protos_Business.ResLuckturnTableAll;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A playerid of 0 is the unwritten default. As a varint, a negative id would take ten
        /// bytes.
        /// </summary>
        private long _playerid;
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an unset name is not written.
        /// </summary>
        private string _playername = "";
        /// <summary>
        /// Read-only with no setter, so protobuf-net fills this list in place. Reading into a
        /// reused instance appends to the goods already held.
        /// </summary>
        private readonly List<LuckturnGoodsInfo> _goodsInfos1 = new List<LuckturnGoodsInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Business.ResLuckturnTableAll)]
        public Protos_Business msgID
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

        [ProtoMember(4, IsRequired=false, Name="playerid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerid
        {
            get
            {
                return this._playerid;
            }
            set
            {
                this._playerid = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="playername", DataFormat=DataFormat.Default), DefaultValue("")]
        public string playername
        {
            get
            {
                return this._playername;
            }
            set
            {
                this._playername = value;
            }
        }

        /// <summary>
        /// Field number 6 is fixed by the contract. An empty list writes nothing, so a draw with no
        /// goods sends only the header, id and name.
        /// </summary>
        [ProtoMember(6, Name="goodsInfos1", DataFormat=DataFormat.Default)]
        public List<LuckturnGoodsInfo> goodsInfos1
        {
            get
            {
                return this._goodsInfos1;
            }
        }
    }
}

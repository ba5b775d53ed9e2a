using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One past arena fight of the player.
    /// </summary>
    [Serializable, ProtoContract(Name="ArenaHistoryInfo")]
    public class ArenaHistoryInfo : IExtensible
    {
        /// <summary>
        /// Holds fields outside this contract so they round-trip unchanged.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Any value but 1 counts as lost, including 0, which is never written and is what an
        /// absent field reads as.
        /// </summary>
        private int _ResultType;
        /// <summary>
        /// Matches DefaultValue(""), so a name that was not sent reads as empty, not null.
        /// </summary>
        private string _PlayerName = "";
        private int _RankNum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// 1 won, otherwise lost.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="ResultType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int ResultType
        {
            get
            {
                return this._ResultType;
            }
            set
            {
                this._ResultType = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="PlayerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string PlayerName
        {
            get
            {
                return this._PlayerName;
            }
            set
            {
                this._PlayerName = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="RankNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int RankNum
        {
            get
            {
                return this._RankNum;
            }
            set
            {
                this._RankNum = value;
            }
        }
    }
}

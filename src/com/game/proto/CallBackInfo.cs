using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One call-back activity of ResActiveCallBackInfoMessage: its id, how often it ran and its reward list.
    /// </summary>
    [Serializable, ProtoContract(Name="CallBackInfo")]
    public class CallBackInfo : IExtensible
    {
        /// <summary>
        /// Holds fields outside this contract so they are not lost.
        /// </summary>
        private IExtension extensionObject;
        private int _activeId;
        private int _activeTimes;
        /// <summary>
        /// 0 is never written, so "no reward" and an absent field both read as 0.
        /// </summary>
        private int _type;
        /// <summary>
        /// Starts as "" to match DefaultValue, so reward text that was not sent reads as an empty
        /// string, never null.
        /// </summary>
        private string _needs = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="activeId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeId
        {
            get
            {
                return this._activeId;
            }
            set
            {
                this._activeId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="activeTimes", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int activeTimes
        {
            get
            {
                return this._activeTimes;
            }
            set
            {
                this._activeTimes = value;
            }
        }

        /// <summary>
        /// Whether the call-back reward is there to take: 0 none, 1 yes.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        /// <summary>
        /// Reward text that UICallBackActionInfo.SetList parses.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="needs", DataFormat=DataFormat.Default), DefaultValue("")]
        public string needs
        {
            get
            {
                return this._needs;
            }
            set
            {
                this._needs = value;
            }
        }
    }
}

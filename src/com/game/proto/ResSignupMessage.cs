using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// City-war push about sign-up and its countdown.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSignupMessage")]
    public class ResSignupMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ResSignup;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private int _finallys;
        private int _seconds;
        /// <summary>
        /// Starts empty to match DefaultValue(""). An empty name is not written, and the receiver
        /// keeps "" rather than null.
        /// </summary>
        private string _tname = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResSignup)]
        public Protos_CityWar msgID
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

        [ProtoMember(5, IsRequired=false, Name="finallys", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int finallys
        {
            get
            {
                return this._finallys;
            }
            set
            {
                this._finallys = value;
            }
        }

        /// <summary>
        /// A countdown of 0 is not written and reads as 0 whether it was sent or not.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="seconds", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int seconds
        {
            get
            {
                return this._seconds;
            }
            set
            {
                this._seconds = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="tname", DataFormat=DataFormat.Default), DefaultValue("")]
        public string tname
        {
            get
            {
                return this._tname;
            }
            // A null is also not written, so the receiver then reads "" instead of null.
            set
            {
                this._tname = value;
            }
        }
    }
}

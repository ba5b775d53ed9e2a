using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// City-war push: a seat of the king board changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSetpositionMessage")]
    public class ResSetpositionMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. An unchanged id is left off the wire and restored
        /// from here on read.
        /// </summary>
        private Protos_CityWar _msgID = Protos_CityWar.ResSetposition;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Starts at 0, outside the documented 1 and 2. 0 is not written, and an absent field also
        /// reads as 0.
        /// </summary>
        private int _type;
        private int _finallys;
        /// <summary>
        /// Null unless sent. DefaultValue(null) means a null member is skipped on write, so readers
        /// must handle a missing member.
        /// </summary>
        private KingBroadMemberInfo _member;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResSetposition)]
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

        /// <summary>
        /// 1 seat taken, 2 seat left.
        /// </summary>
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

        /// <summary>
        /// A finallys value of 0 is omitted on the wire and reads back as 0.
        /// </summary>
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

        [ProtoMember(6, IsRequired=false, Name="member", DataFormat=DataFormat.Default), DefaultValue(null)]
        public KingBroadMemberInfo member
        {
            get
            {
                return this._member;
            }
            set
            {
                this._member = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Welfare response with all three reward lists at once.
    /// </summary>
    [Serializable, ProtoContract(Name="ResInitWelfareMessage")]
    public class ResInitWelfareMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, since that default is never sent and a reader gets
        /// it only from this initializer.
        /// </summary>
        private Protos_Welfare _msgID = Protos_Welfare.ResInitWelfare;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Each of the three parts is optional. With DefaultValue(null), an unset part is not
        /// written and reads back null, so readers must check each one.
        /// </summary>
        private ResOnlineWelfareMessage _online;
        private ResAddupWelfareMessage _addup;
        /// <summary>
        /// On the wire this is field 6 named continue. The @ in the property only escapes the C#
        /// keyword and does not change the contract.
        /// </summary>
        private ResContinuousWelfareMessage _continue;

        /// <summary>
        /// Keeps fields from a newer schema intact when this message is read and written again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Welfare.ResInitWelfare)]
        public Protos_Welfare msgID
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

        [ProtoMember(4, IsRequired=false, Name="online", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ResOnlineWelfareMessage online
        {
            get
            {
                return this._online;
            }
            set
            {
                this._online = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="addup", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ResAddupWelfareMessage addup
        {
            get
            {
                return this._addup;
            }
            set
            {
                this._addup = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="continue", DataFormat=DataFormat.Default), DefaultValue(null)]
        public ResContinuousWelfareMessage @continue
        {
            get
            {
                return this._continue;
            }
            set
            {
                this._continue = value;
            }
        }
    }
}

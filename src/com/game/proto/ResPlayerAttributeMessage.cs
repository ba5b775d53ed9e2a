using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the fight attributes of the player.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerAttributeMessage")]
    public class ResPlayerAttributeMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Keep in step with the DefaultValue on msgID. A default-valued field is not written, and
        /// the reader keeps this initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerAttribute;
        private long _sendFrom;
        private long _sendTo;
        private int _reason;
        private PlayerAbilityAttribute _ability;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerAttribute)]
        public Protos_Data msgID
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
        /// 2 for a change shown as a fight-value tip.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="reason", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int reason
        {
            // 0 is the default and is never written, so a reader sees 0 both when it was sent as 0
            // and when it was omitted.
            get
            {
                return this._reason;
            }
            set
            {
                this._reason = value;
            }
        }

        /// <summary>
        /// Null unless sent. A missing field leaves ability null, so guard any access.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="ability", DataFormat=DataFormat.Default), DefaultValue(null)]
        public PlayerAbilityAttribute ability
        {
            get
            {
                return this._ability;
            }
            set
            {
                this._ability = value;
            }
        }
    }
}

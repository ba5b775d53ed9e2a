using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// City-war response with the defender and the attackers.
    /// </summary>
    [Serializable, ProtoContract(Name="ResCityWarListMessage")]
    public class ResCityWarListMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        private Protos_CityWar _msgID = Protos_CityWar.ResCityWarList;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Stays null when the sender leaves out field 4, so readers must handle a missing
        /// defender.
        /// </summary>
        private CityWarMemberInfo _deffence;
        /// <summary>
        /// Readonly and created here, so attack is never null. When no attackers are sent, it is
        /// empty.
        /// </summary>
        private readonly List<CityWarMemberInfo> _attack = new List<CityWarMemberInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ResCityWarList)]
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

        [ProtoMember(4, IsRequired=false, Name="deffence", DataFormat=DataFormat.Default), DefaultValue(null)]
        public CityWarMemberInfo deffence
        {
            get
            {
                return this._deffence;
            }
            set
            {
                this._deffence = value;
            }
        }

        /// <summary>
        /// Has no setter. protobuf-net adds each decoded item to the existing list, in wire order.
        /// </summary>
        [ProtoMember(5, Name="attack", DataFormat=DataFormat.Default)]
        public List<CityWarMemberInfo> attack
        {
            get
            {
                return this._attack;
            }
        }
    }
}

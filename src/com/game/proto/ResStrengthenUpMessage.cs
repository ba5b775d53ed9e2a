using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Equipment response to strengthening, refining or inheriting.
    /// </summary>
    [Serializable, ProtoContract(Name="ResStrengthenUpMessage")]
    public class ResStrengthenUpMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResStrengthenUp;
        private long _sendFrom;
        private long _sendTo;
        private long _ID;
        /// <summary>
        /// May be null. A null result is not written and decodes as null, so readers must check it
        /// before use.
        /// </summary>
        private EquipmentUpData _Reslut;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResStrengthenUp)]
        public Protos_Equipment msgID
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

        [ProtoMember(4, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// Only tag 5 goes on the wire. The spelling in Name is the declared contract name and is
        /// kept as is.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="Reslut", DataFormat=DataFormat.Default), DefaultValue(null)]
        public EquipmentUpData Reslut
        {
            get
            {
                return this._Reslut;
            }
            set
            {
                this._Reslut = value;
            }
        }
    }
}

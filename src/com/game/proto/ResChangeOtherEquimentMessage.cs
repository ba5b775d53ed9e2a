using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push: another player changed an equipment.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChangeOtherEquimentMessage")]
    public class ResChangeOtherEquimentMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// msgID here is a Protos_Data value, not Protos_Move. The initializer must stay equal to
        /// the DefaultValue on msgID, or a skipped field 1 reads back as another ID.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResChangeOtherEquiment;
        private long _sendFrom;
        private long _sendTo;
        private long _playerid;
        private int _mount;
        /// <summary>
        /// Stays null unless the sender included field 6, so readers must handle a null snapshot.
        /// </summary>
        private PlayerEquipmentSnapshot _EquipmentSnapshot;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResChangeOtherEquiment)]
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
        /// Fields 1 to 6 are the wire contract with the peer. A field number must not be renumbered
        /// or reused.
        /// </summary>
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

        /// <summary>
        /// 1 when the item is put on.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="mount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mount
        {
            get
            {
                return this._mount;
            }
            set
            {
                this._mount = value;
            }
        }

        /// <summary>
        /// Written as a nested, length-prefixed message. When it is null, it is left off the wire
        /// and reads back as null.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="EquipmentSnapshot", DataFormat=DataFormat.Default), DefaultValue(null)]
        public PlayerEquipmentSnapshot EquipmentSnapshot
        {
            get
            {
                return this._EquipmentSnapshot;
            }
            set
            {
                this._EquipmentSnapshot = value;
            }
        }
    }
}

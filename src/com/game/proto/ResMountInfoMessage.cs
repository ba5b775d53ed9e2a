using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mount response with the player's mount.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMountInfoMessage")]
    public class ResMountInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, since a matching id is not sent and the reader
        /// falls back to this initializer.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResMountInfo;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        /// <summary>
        /// No initializer, so MountInfomation stays null when the field is absent. Readers must
        /// check it before use.
        /// </summary>
        private MountInfomation _MountInfomation;
        private readonly List<MountEquipment> _equis = new List<MountEquipment>();
        private readonly List<int> _appIds = new List<int>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResMountInfo)]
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

        /// <summary>
        /// 0 on login, 1 on change.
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
        /// Tag 5 carries a nested message. Its own tags are independent of the tags in this class.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="MountInfomation", DataFormat=DataFormat.Default), DefaultValue(null)]
        public MountInfomation MountInfomation
        {
            get
            {
                return this._MountInfomation;
            }
            set
            {
                this._MountInfomation = value;
            }
        }

        /// <summary>
        /// Read-only list filled by the decoder. Decoding into an instance that already holds
        /// equipment appends the new items after the old ones.
        /// </summary>
        [ProtoMember(6, Name="equis", DataFormat=DataFormat.Default)]
        public List<MountEquipment> equis
        {
            get
            {
                return this._equis;
            }
        }

        /// <summary>
        /// Mount looks the player owns.
        /// </summary>
        [ProtoMember(7, Name="appIds", DataFormat=DataFormat.TwosComplement)]
        public List<int> appIds
        {
            get
            {
                return this._appIds;
            }
        }
    }
}

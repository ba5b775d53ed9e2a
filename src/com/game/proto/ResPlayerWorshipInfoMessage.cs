using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Response with the statue player that can be worshipped.
    /// </summary>
    [Serializable, ProtoContract(Name="ResPlayerWorshipInfoMessage")]
    public class ResPlayerWorshipInfoMessage : IExtensible
    {
        /// <summary>
        /// Holds fields this build does not know, so they survive a read and a rewrite.
        /// protobuf-net reaches this object through GetExtensionObject below.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This initializer must match the DefaultValue on msgID. A value equal to the default is
        /// never written, so the receiver gets this id only from its own initializer.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResPlayerWorshipInfo;
        private long _sendFrom;
        private long _sendTo;
        private long _playerID;
        private string _playerName = "";
        private int _playerlevel;
        private int _playerjob;
        private int _playerPowerVale;
        private int _modelId;
        private int _weaponModelId;
        private long _npcId;
        /// <summary>
        /// Entries alternate type and value, so "a,b,c,d" lists two costs. The empty string is the
        /// default, so no costs means nothing goes on the wire.
        /// </summary>
        private string _cost = "";
        /// <summary>
        /// Zero is not written, so a missing field reads as no worships done.
        /// </summary>
        private int _costnum;
        private int _maxnum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag numbers are the wire contract with the server. Renumbering or reusing one makes old
        /// data read into the wrong property.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResPlayerWorshipInfo)]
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
        /// TwosComplement writes a negative number as a ten-byte varint. Zero equals the default,
        /// so it is not written at all.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// A null name is not written, so the receiver reads it back as the empty string from its
        /// initializer.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string playerName
        {
            get
            {
                return this._playerName;
            }
            set
            {
                this._playerName = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="playerlevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int playerlevel
        {
            get
            {
                return this._playerlevel;
            }
            set
            {
                this._playerlevel = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="playerjob", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int playerjob
        {
            get
            {
                return this._playerjob;
            }
            set
            {
                this._playerjob = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="playerPowerVale", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int playerPowerVale
        {
            get
            {
                return this._playerPowerVale;
            }
            set
            {
                this._playerPowerVale = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="modelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int modelId
        {
            get
            {
                return this._modelId;
            }
            set
            {
                this._modelId = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="weaponModelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int weaponModelId
        {
            get
            {
                return this._weaponModelId;
            }
            set
            {
                this._weaponModelId = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="npcId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long npcId
        {
            get
            {
                return this._npcId;
            }
            set
            {
                this._npcId = value;
            }
        }

        /// <summary>
        /// Costs, "type,value,..."
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="cost", DataFormat=DataFormat.Default), DefaultValue("")]
        public string cost
        {
            get
            {
                return this._cost;
            }
            set
            {
                this._cost = value;
            }
        }

        /// <summary>
        /// Worships done.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="costnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int costnum
        {
            get
            {
                return this._costnum;
            }
            set
            {
                this._costnum = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="maxnum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int maxnum
        {
            get
            {
                return this._maxnum;
            }
            set
            {
                this._maxnum = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One player or team near the main player, listed in the nearby-team window.
    /// </summary>
    [Serializable, ProtoContract(Name="RoundPlayerTeam")]
    public class RoundPlayerTeam : IExtensible
    {
        private IExtension extensionObject;
        private long _playerID;
        /// <summary>
        /// Kept equal to DefaultValue(""). An empty name is not written, and a missing name reads
        /// back as "".
        /// </summary>
        private string _playerName = "";
        private int _playerLv;
        /// <summary>
        /// playerLv and playerPower are plain varints. 0 is skipped, and 300 costs three bytes with
        /// its tag.
        /// </summary>
        private int _playerPower;
        /// <summary>
        /// A player without team (0) sends no teamType field, because 0 is the default. Only the
        /// team value 1 is written.
        /// </summary>
        private int _teamType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(2, IsRequired=false, Name="playerName", DataFormat=DataFormat.Default), DefaultValue("")]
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

        [ProtoMember(3, IsRequired=false, Name="playerLv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int playerLv
        {
            get
            {
                return this._playerLv;
            }
            set
            {
                this._playerLv = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="playerPower", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int playerPower
        {
            get
            {
                return this._playerPower;
            }
            set
            {
                this._playerPower = value;
            }
        }

        /// <summary>
        /// 0 a player without team, 1 a team.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="teamType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int teamType
        {
            get
            {
                return this._teamType;
            }
            set
            {
                this._teamType = value;
            }
        }
    }
}

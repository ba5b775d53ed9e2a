using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One member of a guild.
    /// </summary>
    [Serializable, ProtoContract(Name="GuildMemberBaseData")]
    public class GuildMemberBaseData : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so extra data from the server
        /// is not lost if the member is written back out.
        /// </summary>
        private IExtension extensionObject;
        private long _playerId;
        private string _name = "";
        private int _level;
        private int _job;
        private int _guildJob;
        private int _rank;
        /// <summary>
        /// fight is an int while the contribute values are longs. All of them travel as varints, so
        /// widening fight later keeps the wire form.
        /// </summary>
        private int _fight;
        private long _contribute;
        private long _contributeMax;
        private long _contributegold;
        private long _contributestone;
        /// <summary>
        /// With DefaultValue(false), an offline member sends no field 12, so a missing field reads
        /// as offline.
        /// </summary>
        private bool _online;
        private int _place;
        /// <summary>
        /// Like online, a false value is left off the wire. Absent and "not joined" decode to the
        /// same thing.
        /// </summary>
        private bool _isjoinguildwar;
        private long _lastLogoutTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 15 fit in a single key byte. This class uses all fifteen, so any new member
        /// takes tag 16 or above and costs two key bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="guildJob", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int guildJob
        {
            get
            {
                return this._guildJob;
            }
            set
            {
                this._guildJob = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="fight", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int fight
        {
            get
            {
                return this._fight;
            }
            set
            {
                this._fight = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="contribute", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long contribute
        {
            get
            {
                return this._contribute;
            }
            set
            {
                this._contribute = value;
            }
        }

        /// <summary>
        /// contribute and contributeMax are separate fields. Nothing in this class limits
        /// contribute to contributeMax.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="contributeMax", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long contributeMax
        {
            get
            {
                return this._contributeMax;
            }
            set
            {
                this._contributeMax = value;
            }
        }

        /// <summary>
        /// Gold given today.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="contributegold", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long contributegold
        {
            get
            {
                return this._contributegold;
            }
            set
            {
                this._contributegold = value;
            }
        }

        /// <summary>
        /// Stones given today.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="contributestone", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long contributestone
        {
            get
            {
                return this._contributestone;
            }
            set
            {
                this._contributestone = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="online", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool online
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

        [ProtoMember(13, IsRequired=false, Name="place", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int place
        {
            get
            {
                return this._place;
            }
            set
            {
                this._place = value;
            }
        }

        [ProtoMember(14, IsRequired=false, Name="isjoinguildwar", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool isjoinguildwar
        {
            get
            {
                return this._isjoinguildwar;
            }
            set
            {
                this._isjoinguildwar = value;
            }
        }

        /// <summary>
        /// Zero is the default and is not sent, so a lastLogoutTime of 0 looks the same as a field
        /// that was never set.
        /// </summary>
        [ProtoMember(15, IsRequired=false, Name="lastLogoutTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long lastLogoutTime
        {
            get
            {
                return this._lastLogoutTime;
            }
            set
            {
                this._lastLogoutTime = value;
            }
        }
    }
}

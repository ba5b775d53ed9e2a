using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// The guild a player belongs to, as carried by PlayerAttribute.guildinfo (and the round-player guild
    /// update): id, name, alias, level, the player's job in it and the city war it holds.
    /// </summary>
    [Serializable, ProtoContract(Name="PlayerGuildInfo")]
    public class PlayerGuildInfo : IExtensible
    {
        /// <summary>
        /// Each initializer equals its DefaultValue. protobuf-net leaves out a non-required member
        /// whose value equals its DefaultValue, so a fresh instance writes nothing until a field is
        /// set.
        /// </summary>
        private long _guildid;
        /// <summary>
        /// name and alias start as "" to match DefaultValue(""), so an unset string is left out of
        /// the message.
        /// </summary>
        private string _name = "";
        private string _alias = "";
        private int _job;
        private int _level;
        private long _citywarid;
        private IExtension extensionObject;

        /// <summary>
        /// Fields are matched by tag number, not by name or declaration order. Renumbering a tag
        /// breaks exchange with whatever reads or writes the same message.
        /// </summary>
        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="guildid", DataFormat=DataFormat.TwosComplement)]
        public long guildid
        {
            get
            {
                return this._guildid;
            }
            set
            {
                this._guildid = value;
            }
        }

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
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

        [DefaultValue(""), ProtoMember(3, IsRequired=false, Name="alias", DataFormat=DataFormat.Default)]
        public string alias
        {
            get
            {
                return this._alias;
            }
            set
            {
                this._alias = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="level", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(6, IsRequired=false, Name="citywarid", DataFormat=DataFormat.TwosComplement)]
        public long citywarid
        {
            get
            {
                return this._citywarid;
            }
            set
            {
                this._citywarid = value;
            }
        }

        /// <summary>
        /// The extension object stores any fields whose tags are not declared here, so they survive
        /// being read and written back.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

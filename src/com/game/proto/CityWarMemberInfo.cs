using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One guild of the city war damage ranking (tradehurtlist): guild id and name, its damage and the
    /// total damage of all guilds.
    /// </summary>
    [Serializable, ProtoContract(Name="CityWarMemberInfo")]
    public class CityWarMemberInfo : IExtensible
    {
        private long _ID;
        private string _tname = "";
        /// <summary>
        /// hurtvalue over totalhurtvalue gives a guild's share, e.g. 250 of 1000 is 25%.
        /// totalhurtvalue reads as 0 when absent, so check it before dividing.
        /// </summary>
        private long _hurtvalue;
        private long _totalhurtvalue;
        /// <summary>
        /// Stores fields unknown to this contract so they round-trip.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The tags, not the declaration order, fix the wire layout.
        /// </summary>
        [DefaultValue(0L), ProtoMember(1, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="tname", DataFormat=DataFormat.Default)]
        public string tname
        {
            get
            {
                return this._tname;
            }
            set
            {
                this._tname = value;
            }
        }

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="hurtvalue", DataFormat=DataFormat.TwosComplement)]
        public long hurtvalue
        {
            get
            {
                return this._hurtvalue;
            }
            set
            {
                this._hurtvalue = value;
            }
        }

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="totalhurtvalue", DataFormat=DataFormat.TwosComplement)]
        public long totalhurtvalue
        {
            get
            {
                return this._totalhurtvalue;
            }
            set
            {
                this._totalhurtvalue = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

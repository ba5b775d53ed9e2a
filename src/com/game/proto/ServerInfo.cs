/*
 * Describes one game server. It holds the zone id and zone name at tags 1 and 2, the server name
 * and id at tags 3 and 4, then a web string, ip, port, state and version string at tags 5 to 9.
 * Every field is required, so each serialization writes all nine, and zeros are sent as explicit
 * varints. GLUpdateServerInfoMessage embeds one instance as a nested message. It declares no
 * DefaultValue, so unlike the other contracts it has no System.ComponentModel import.
 */
using ProtoBuf;
using System;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ServerInfo")]
    public class ServerInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with unknown tags found while reading, so writing the object again puts
        /// them back on the wire.
        /// </summary>
        private IExtension extensionObject;
        private int _port;
        private string _version;
        private string _zonename;
        private int _id;
        private int _state;
        private string _ip;
        private int _zoneid;
        private string _name;
        private string _web;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// ip and port are separate fields at tags 6 and 7: ip is held as a string and port as an
        /// int written as a varint.
        /// </summary>
        [ProtoMember(7, IsRequired=true, Name="port", DataFormat=DataFormat.TwosComplement)]
        public int port
        {
            get
            {
                return this._port;
            }
            set
            {
                this._port = value;
            }
        }
        
        /// <summary>
        /// String fields start null until set, and protobuf-net writes strings as length-prefixed
        /// UTF-8.
        /// </summary>
        [ProtoMember(9, IsRequired=true, Name="version", DataFormat=DataFormat.Default)]
        public string version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="zonename", DataFormat=DataFormat.Default)]
        public string zonename
        {
            get
            {
                return this._zonename;
            }
            set
            {
                this._zonename = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="id", DataFormat=DataFormat.TwosComplement)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        
        /// <summary>
        /// state at tag 8 is required, so it is sent even when 0.
        /// </summary>
        [ProtoMember(8, IsRequired=true, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="ip", DataFormat=DataFormat.Default)]
        public string ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
            }
        }
        
        /// <summary>
        /// zoneid has tag 1 although it is declared near the end; declaration order has no effect
        /// on the wire.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="zoneid", DataFormat=DataFormat.TwosComplement)]
        public int zoneid
        {
            get
            {
                return this._zoneid;
            }
            set
            {
                this._zoneid = value;
            }
        }
        
        [ProtoMember(3, IsRequired=true, Name="name", DataFormat=DataFormat.Default)]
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
        
        [ProtoMember(5, IsRequired=true, Name="web", DataFormat=DataFormat.Default)]
        public string web
        {
            get
            {
                return this._web;
            }
            set
            {
                this._web = value;
            }
        }
    }
}

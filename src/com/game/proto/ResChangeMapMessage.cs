using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Move push: the player goes to another map or line.
    /// </summary>
    [Serializable, ProtoContract(Name="ResChangeMapMessage")]
    public class ResChangeMapMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields from a newer schema so that they survive a read and write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A missing field 1 leaves this initializer in
        /// place, so if the two differ, a sender that skipped the default would be read back as
        /// another ID.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ResChangeMap;
        private long _sendFrom;
        private long _sendTo;
        private long _mapId;
        private int _mapModelId;
        private int _line;
        private float _x;
        private float _z;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ResChangeMap)]
        public Protos_Move msgID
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
        /// Fields 1 to 8 are the wire contract. A field number must not be renumbered or reused
        /// once peers use it.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="mapId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long mapId
        {
            get
            {
                return this._mapId;
            }
            set
            {
                this._mapId = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="mapModelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mapModelId
        {
            get
            {
                return this._mapModelId;
            }
            set
            {
                this._mapModelId = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="line", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int line
        {
            get
            {
                return this._line;
            }
            set
            {
                this._line = value;
            }
        }

        /// <summary>
        /// FixedSize writes each float as four bytes. An x or z of 0 is left off the wire and reads
        /// back as 0 through DefaultValue(0f).
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        /// <summary>
        /// This message carries x and z, while ResChangePositionMessage carries x and y.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="z", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float z
        {
            get
            {
                return this._z;
            }
            set
            {
                this._z = value;
            }
        }
    }
}

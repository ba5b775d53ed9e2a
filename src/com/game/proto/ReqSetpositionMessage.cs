using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "setposition", id 847202 (Protos_CityWar.ReqSetposition).
    /// Payload from tag 4: type, position, pos, ID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSetpositionMessage")]
    public class ReqSetpositionMessage : IExtensible
    {
        private Protos_CityWar _msgID = Protos_CityWar.ReqSetposition;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// type, position and pos are separate int fields at tags 4, 5 and 6. They all default to
        /// 0, and a 0 in any of them is omitted from the wire.
        /// </summary>
        private int _type;
        private int _position;
        private int _pos;
        /// <summary>
        /// ID is a 64-bit long at tag 7 (key byte 56). An ID above int.MaxValue, such as
        /// 3,000,000,000, still fits and is encoded in 5 bytes.
        /// </summary>
        private long _ID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_CityWar.ReqSetposition)]
        public Protos_CityWar msgID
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

        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="position", DataFormat=DataFormat.TwosComplement)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        /// <summary>
        /// pos and position are distinct tags. Swapping their tag numbers would silently swap the
        /// values for peers using the old mapping.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement)]
        public int pos
        {
            get
            {
                return this._pos;
            }
            set
            {
                this._pos = value;
            }
        }

        [DefaultValue(0L), ProtoMember(7, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement)]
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Mount response to raising the mount or its equipment.
    /// </summary>
    [Serializable, ProtoContract(Name="ResMountQHMessage")]
    public class ResMountQHMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID, so the id is usually not on the wire and comes
        /// from this initializer on decode.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResMountQH;
        private long _sendFrom;
        private long _sendTo;
        private int _type1;
        private int _type2;
        private int _pos;
        private int _Starlevel;
        private int _Starvalue;

        /// <summary>
        /// Unknown tags from the peer are stored here and survive a decode and re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResMountQH)]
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

        /// <summary>
        /// Zero is the default and is not sent. A negative sendFrom takes ten varint bytes.
        /// </summary>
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
        /// 1 star, 2 strengthen, 3 equipment.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="type1", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type1
        {
            get
            {
                return this._type1;
            }
            set
            {
                this._type1 = value;
            }
        }

        /// <summary>
        /// 1 when a single step was asked.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="type2", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int type2
        {
            get
            {
                return this._type2;
            }
            set
            {
                this._type2 = value;
            }
        }

        /// <summary>
        /// A pos of 0 equals the default, so it is omitted and decodes as 0.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="pos", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        /// <summary>
        /// Only tag 7 reaches the binary form, so the mixed-case member name can change without
        /// affecting the peer, but the number cannot.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="Starlevel", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Starlevel
        {
            get
            {
                return this._Starlevel;
            }
            set
            {
                this._Starlevel = value;
            }
        }

        /// <summary>
        /// Zero is not written, so a Starvalue of 0 and a missing one decode the same. A negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="Starvalue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int Starvalue
        {
            get
            {
                return this._Starvalue;
            }
            set
            {
                this._Starvalue = value;
            }
        }
    }
}

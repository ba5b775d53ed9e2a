using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "enter map", id 115104 (Protos_Move.ReqEnterMap).
    /// Payload from tag 4: width, height.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEnterMapMessage")]
    public class ReqEnterMapMessage : IExtensible
    {
        /// <summary>
        /// Has to match the msgID DefaultValue, since an absent tag 1 leaves this value.
        /// </summary>
        private Protos_Move _msgID = Protos_Move.ReqEnterMap;
        private long _sendFrom;
        private long _sendTo;
        private int _width;
        private int _height;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Move.ReqEnterMap)]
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

        /// <summary>
        /// Each is a plain varint after a one-byte key. For example, width 1280 costs the key byte
        /// 32 plus two value bytes, three bytes total. A value of 0 is omitted entirely.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="width", DataFormat=DataFormat.TwosComplement)]
        public int width
        {
            get
            {
                return this._width;
            }
            set
            {
                this._width = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="height", DataFormat=DataFormat.TwosComplement)]
        public int height
        {
            get
            {
                return this._height;
            }
            set
            {
                this._height = value;
            }
        }

        /// <summary>
        /// Unknown tags round-trip through this object.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

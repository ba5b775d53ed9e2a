using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "load finish", id 100207 (Protos_Login.ReqLoadFinish).
    /// Payload from tag 4: width, height.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqLoadFinishMessage")]
    public class ReqLoadFinishMessage : IExtensible
    {
        /// <summary>
        /// This initializer and the msgID DefaultValue must stay identical. A member equal to its
        /// DefaultValue is left off the wire, so both ends have to agree on it.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqLoadFinish;
        private long _sendFrom;
        private long _sendTo;
        private int _width;
        private int _height;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqLoadFinish)]
        public Protos_Login msgID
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
        /// A width or height of 0 is not serialized, so after decoding a sent 0 looks the same as
        /// an absent field. A negative value encodes as a ten-byte varint.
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
        /// Holds tags this class does not declare, so they survive re-serialization. It is
        /// allocated only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

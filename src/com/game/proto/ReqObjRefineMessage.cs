using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "obj refine", id 660212 (Protos_Equipment.ReqObjRefine).
    /// Payload from tag 4: ID, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqObjRefineMessage")]
    public class ReqObjRefineMessage : IExtensible
    {
        /// <summary>
        /// Keep this equal to the msgID DefaultValue. A member equal to its DefaultValue is not
        /// serialized, so both ends must declare the same default.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ReqObjRefine;
        private long _sendFrom;
        private long _sendTo;
        private long _ID;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ReqObjRefine)]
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
        /// ID is a long and type is an int, at tags 4 and 5. Changing either tag or width breaks
        /// decoding at the other end.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="ID", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// A type of 0 is omitted, so a sent 0 cannot be told apart from a missing field. A
        /// negative type would encode as ten bytes.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

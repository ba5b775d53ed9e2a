using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "worship", id 255222 (Protos_Data.ReqWorship).
    /// Payload from tag 4: NpcID, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqWorshipMessage")]
    public class ReqWorshipMessage : IExtensible
    {
        /// <summary>
        /// Kept equal to the msgID DefaultValue. An id equal to it is skipped on write and restored
        /// from here on read.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ReqWorship;
        private long _sendFrom;
        private long _sendTo;
        private long _NpcID;
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ReqWorship)]
        public Protos_Data msgID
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
        /// NpcID is a long but type is an int, so their ranges differ and each must match the
        /// peer's declaration. Both are plain varints under TwosComplement, and 0 in either is left
        /// out.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="NpcID", DataFormat=DataFormat.TwosComplement)]
        public long NpcID
        {
            get
            {
                return this._NpcID;
            }
            set
            {
                this._NpcID = value;
            }
        }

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

        /// <summary>
        /// Unknown tags are held here and written back on serialize.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

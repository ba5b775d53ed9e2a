using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "task finsh", id 123201 (Protos_Task.ReqTaskFinsh).
    /// Payload from tag 4: taskId, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqTaskFinshMessage")]
    public class ReqTaskFinshMessage : IExtensible
    {
        /// <summary>
        /// Must equal the DefaultValue on msgID. protobuf-net does not write a value equal to its
        /// default, and a reader that finds no tag 1 keeps this initializer. If the two differed,
        /// the id would change across a round trip.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ReqTaskFinsh;
        private long _sendFrom;
        private long _sendTo;
        private int _taskId;
        private int _type;
        private IExtension extensionObject;

        /// <summary>
        /// Tags 1 to 3 are the header shared by every message here. Renumbering any tag breaks
        /// decoding against a peer that still uses the old numbers.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ReqTaskFinsh)]
        public Protos_Task msgID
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
        /// TwosComplement writes a plain varint, so a taskId of 1 costs one byte but -1 costs ten.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="taskId", DataFormat=DataFormat.TwosComplement)]
        public int taskId
        {
            get
            {
                return this._taskId;
            }
            set
            {
                this._taskId = value;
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
        /// Keeps fields with undeclared tags, so they survive a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

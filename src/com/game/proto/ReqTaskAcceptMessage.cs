using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "task accept", id 123202 (Protos_Task.ReqTaskAccept).
    /// Payload from tag 4: q_chapter, q_taskid, q_tasktype.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqTaskAcceptMessage")]
    public class ReqTaskAcceptMessage : IExtensible
    {
        /// <summary>
        /// Must stay equal to the DefaultValue on msgID. protobuf-net omits a value equal to its
        /// default, and the reader falls back to this initializer.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ReqTaskAccept;
        private long _sendFrom;
        private long _sendTo;
        private int _q_chapter;
        private int _q_taskid;
        private int _q_tasktype;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ReqTaskAccept)]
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
        /// Payload tags run 4 to 6 after the shared header. Each int is optional and left off when
        /// 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="q_chapter", DataFormat=DataFormat.TwosComplement)]
        public int q_chapter
        {
            get
            {
                return this._q_chapter;
            }
            set
            {
                this._q_chapter = value;
            }
        }

        /// <summary>
        /// Because 0 is never written, a q_taskid of 0 is indistinguishable from a missing one on
        /// the receiving side.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="q_taskid", DataFormat=DataFormat.TwosComplement)]
        public int q_taskid
        {
            get
            {
                return this._q_taskid;
            }
            set
            {
                this._q_taskid = value;
            }
        }

        /// <summary>
        /// As a plain varint, a negative q_tasktype costs ten bytes. For example, -1 takes 10 bytes
        /// where 1 takes 1.
        /// </summary>
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="q_tasktype", DataFormat=DataFormat.TwosComplement)]
        public int q_tasktype
        {
            get
            {
                return this._q_tasktype;
            }
            set
            {
                this._q_tasktype = value;
            }
        }

        /// <summary>
        /// Stores fields this class does not declare so they are written back unchanged. The store
        /// is created only on request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task response: a task was given up.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTaskGiveUpMessage")]
    public class ResTaskGiveUpMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to the DefaultValue on msgID; a matching value is not sent and is restored
        /// from this initializer.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ResTaskGiveUp;
        private long _sendFrom;
        private long _sendTo;
        private int _q_taskid;
        private int _q_chapter;
        /// <summary>
        /// Wire field 6, the same number as type in ResTaskFinshMessage; renumbering either breaks
        /// matching by number.
        /// </summary>
        private int _q_tasktype;

        /// <summary>
        /// Lazily creates the extension store when createIfMissing is true; with false it may
        /// return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResTaskGiveUp)]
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
        /// Zero is the default and is not written, so a task id of 0 cannot be told apart from a
        /// missing id.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="q_taskid", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// Same default rule: chapter 0 is left off the wire and decodes as 0 from the field's
        /// initial value.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="q_chapter", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// 2 activity task, 3 reputation task.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="q_tasktype", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}

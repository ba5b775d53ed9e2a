using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task push with the tasks that can be accepted.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTaskCanAcceptMessage")]
    public class ResTaskCanAcceptMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Task _msgID = Protos_Task.ResTaskCanAccept;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and never null: on decode, entries are added to this existing instance, not to
        /// a newly assigned list.
        /// </summary>
        private readonly List<TaskInfo> _taskInfo = new List<TaskInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResTaskCanAccept)]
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
        /// An empty list writes nothing, so "no tasks" and a missing field both decode to an empty
        /// list. Entries keep their wire order.
        /// </summary>
        [ProtoMember(4, Name="taskInfo", DataFormat=DataFormat.Default)]
        public List<TaskInfo> taskInfo
        {
            get
            {
                return this._taskInfo;
            }
        }
    }
}

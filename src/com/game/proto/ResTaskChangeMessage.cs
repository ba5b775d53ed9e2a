using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task push: the progress of a task changed.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTaskChangeMessage")]
    public class ResTaskChangeMessage : IExtensible
    {
        /// <summary>
        /// Keeps fields this class does not know, so re-encoding the message does not drop them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Kept in step with the DefaultValue on msgID, since a matching value is not sent and the
        /// receiver relies on this initializer.
        /// </summary>
        private Protos_Task _msgID = Protos_Task.ResTaskChange;
        private long _sendFrom;
        private long _sendTo;
        private TaskAttribute _taskChanged;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResTaskChange)]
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
        /// Null is the default and writes nothing; a push without a change decodes with taskChanged
        /// null.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="taskChanged", DataFormat=DataFormat.Default), DefaultValue(null)]
        public TaskAttribute taskChanged
        {
            get
            {
                return this._taskChanged;
            }
            set
            {
                this._taskChanged = value;
            }
        }
    }
}

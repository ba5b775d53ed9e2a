using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Task response: a task was accepted.
    /// </summary>
    [Serializable, ProtoContract(Name="ResTaskAcceptMessage")]
    public class ResTaskAcceptMessage : IExtensible
    {
        private IExtension extensionObject;
        private Protos_Task _msgID = Protos_Task.ResTaskAccept;
        private long _sendFrom;
        private long _sendTo;
        private TaskInfo _taskInfo;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Fields are identified on the wire by number, not by the Name string; renumbering breaks
        /// decoding with the other side.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Task.ResTaskAccept)]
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

        /// <summary>
        /// TwosComplement is a plain varint, so a negative id takes ten bytes on the wire.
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
        /// A null taskInfo writes nothing, and a message without one decodes with taskInfo null, so
        /// readers must check it before use.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="taskInfo", DataFormat=DataFormat.Default), DefaultValue(null)]
        public TaskInfo taskInfo
        {
            get
            {
                return this._taskInfo;
            }
            set
            {
                this._taskInfo = value;
            }
        }
    }
}

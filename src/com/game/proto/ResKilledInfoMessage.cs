using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild-war push announcing a kill.
    /// </summary>
    [Serializable, ProtoContract(Name="ResKilledInfoMessage")]
    public class ResKilledInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must match the DefaultValue on msgID, which is never written and comes back only from
        /// this initializer.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResKilledInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Starts as "" to match DefaultValue(""), so an unset name is not written.
        /// </summary>
        private string _name = "";
        private int _job;
        /// <summary>
        /// A bool with DataFormat.Default goes out as a varint 0 or 1. false is the default and is
        /// omitted, so only a first blood adds bytes.
        /// </summary>
        private bool _firstblood;
        /// <summary>
        /// Kill streak. Zero is skipped on write, so a message without a streak reads 0.
        /// </summary>
        private int _killed;
        /// <summary>
        /// A separate count from killed: kills within 15 seconds, sent as field 8. Both counts can
        /// be nonzero in the same message.
        /// </summary>
        private int _killedIn15S;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResKilledInfo)]
        public Protos_Battle msgID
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

        [ProtoMember(4, IsRequired=false, Name="name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// job 0 is the unwritten default and reads back as 0 when absent.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="job", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int job
        {
            get
            {
                return this._job;
            }
            set
            {
                this._job = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="firstblood", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool firstblood
        {
            get
            {
                return this._firstblood;
            }
            set
            {
                this._firstblood = value;
            }
        }

        /// <summary>
        /// Kill streak.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="killed", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int killed
        {
            get
            {
                return this._killed;
            }
            set
            {
                this._killed = value;
            }
        }

        /// <summary>
        /// Kills within 15 seconds.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="killedIn15S", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int killedIn15S
        {
            get
            {
                return this._killedIn15S;
            }
            set
            {
                this._killedIn15S = value;
            }
        }
    }
}

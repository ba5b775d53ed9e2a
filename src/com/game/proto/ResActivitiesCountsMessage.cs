using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Zone response with the joined and maximum counts of the activities.
    /// </summary>
    [Serializable, ProtoContract(Name="ResActivitiesCountsMessage")]
    public class ResActivitiesCountsMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The initializer and the DefaultValue on tag 1 must stay equal. Otherwise an omitted
        /// msgID reads back as a different id.
        /// </summary>
        private Protos_Zone _msgID = Protos_Zone.ResActivitiesCounts;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Readonly and never null. Deserializing into an existing instance appends to this list,
        /// so a reused message keeps its old entries.
        /// </summary>
        private readonly List<ActivitiesCount> _num = new List<ActivitiesCount>();
        /// <summary>
        /// False is never written, so an absent field and false read back the same.
        /// </summary>
        private bool _isServerSend;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Zone.ResActivitiesCounts)]
        public Protos_Zone msgID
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
        /// There is no setter, so callers fill the list in place. An empty list writes nothing and
        /// reads back empty, not null.
        /// </summary>
        [ProtoMember(4, Name="num", DataFormat=DataFormat.Default)]
        public List<ActivitiesCount> num
        {
            get
            {
                return this._num;
            }
        }

        /// <summary>
        /// True when the server pushed the counts on its own, not as an answer.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="isServerSend", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool isServerSend
        {
            get
            {
                return this._isServerSend;
            }
            set
            {
                this._isServerSend = value;
            }
        }
    }
}

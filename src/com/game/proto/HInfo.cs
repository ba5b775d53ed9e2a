using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// State of one operating activity item.
    /// </summary>
    [Serializable, ProtoContract(Name="HInfo")]
    public class HInfo : IExtensible
    {
        /// <summary>
        /// Keeps fields with tag numbers this class does not declare, so they survive if the object
        /// is read and written again.
        /// </summary>
        private IExtension extensionObject;
        private int _hID;
        private int _typeID;
        private int _num;
        private bool _receive;
        /// <summary>
        /// Field 5 is a repeated int with no IsPacked, so it is written one tagged varint per
        /// element. The deserializer appends into this never-null list, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<int> _param1 = new List<int>();
        private int _pushValue3;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="hID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hID
        {
            get
            {
                return this._hID;
            }
            set
            {
                this._hID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="typeID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int typeID
        {
            get
            {
                return this._typeID;
            }
            set
            {
                this._typeID = value;
            }
        }

        /// <summary>
        /// A zero num is the default and is not written.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="num", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        /// <summary>
        /// With DefaultValue(false), an unclaimed item sends no field 4, so a missing field reads
        /// as not received.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="receive", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool receive
        {
            get
            {
                return this._receive;
            }
            set
            {
                this._receive = value;
            }
        }

        /// <summary>
        /// Reward levels that can be taken.
        /// </summary>
        [ProtoMember(5, Name="param1", DataFormat=DataFormat.TwosComplement)]
        public List<int> param1
        {
            get
            {
                return this._param1;
            }
        }

        /// <summary>
        /// pushValue3 is an int while CumulativeInfo.pushValue2 is a long. They share the varint
        /// wire form but not the value range.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="pushValue3", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int pushValue3
        {
            get
            {
                return this._pushValue3;
            }
            set
            {
                this._pushValue3 = value;
            }
        }
    }
}

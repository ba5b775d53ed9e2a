using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One mount collection set.
    /// </summary>
    [Serializable, ProtoContract(Name="CollectHorseInfo")]
    public class CollectHorseInfo : IExtensible
    {
        private IExtension extensionObject;
        private int _collectID;
        /// <summary>
        /// Readonly and created here, so infos is never null. protobuf-net adds decoded items to
        /// this list, and an empty list writes nothing.
        /// </summary>
        private readonly List<CollectHorseItem> _infos = new List<CollectHorseItem>();
        private int _success;
        /// <summary>
        /// Pairs are split on ';' and then on ',', e.g. "1,50;2,30" holds two type-value pairs.
        /// </summary>
        private string _shuxing = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="collectID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int collectID
        {
            get
            {
                return this._collectID;
            }
            set
            {
                this._collectID = value;
            }
        }

        /// <summary>
        /// No setter and no DefaultValue: the list is filled in place, with repeated tag 2 once per
        /// CollectHorseItem.
        /// </summary>
        [ProtoMember(2, Name="infos", DataFormat=DataFormat.Default)]
        public List<CollectHorseItem> infos
        {
            get
            {
                return this._infos;
            }
        }

        /// <summary>
        /// 1 once the whole set is collected.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="success", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int success
        {
            get
            {
                return this._success;
            }
            set
            {
                this._success = value;
            }
        }

        /// <summary>
        /// Attribute bonus of the set, "type,value;type,value".
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="shuxing", DataFormat=DataFormat.Default), DefaultValue("")]
        public string shuxing
        {
            get
            {
                return this._shuxing;
            }
            set
            {
                this._shuxing = value;
            }
        }
    }
}

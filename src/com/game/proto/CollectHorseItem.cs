using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One mount of a mount collection and whether the player has it.
    /// </summary>
    [Serializable, ProtoContract(Name="CollectHorseItem")]
    public class CollectHorseItem : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a round trip.
        /// </summary>
        private IExtension extensionObject;
        private int _horseID;
        /// <summary>
        /// false is not written, so an uncollected mount and an absent flag both read as false.
        /// </summary>
        private bool _collect;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="horseID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int horseID
        {
            get
            {
                return this._horseID;
            }
            set
            {
                this._horseID = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="collect", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool collect
        {
            get
            {
                return this._collect;
            }
            set
            {
                this._collect = value;
            }
        }
    }
}

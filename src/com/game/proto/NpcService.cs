using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// One service an NPC offers in its talk window.
    /// </summary>
    [Serializable, ProtoContract(Name="NpcService")]
    public class NpcService : IExtensible
    {
        private IExtension extensionObject;
        private int _serviceId;
        /// <summary>
        /// Both strings start empty, so a message missing field 2 or 3 reads as an empty string
        /// rather than null.
        /// </summary>
        private string _serviceName = "";
        private string _serviceParameter = "";

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// An id of 0 is the default and is not written, so it cannot be told apart from an absent
        /// id.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="serviceId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int serviceId
        {
            get
            {
                return this._serviceId;
            }
            set
            {
                this._serviceId = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="serviceName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string serviceName
        {
            get
            {
                return this._serviceName;
            }
            set
            {
                this._serviceName = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="serviceParameter", DataFormat=DataFormat.Default), DefaultValue("")]
        public string serviceParameter
        {
            get
            {
                return this._serviceParameter;
            }
            set
            {
                this._serviceParameter = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Equipment response with what the next strengthen costs and gives.
    /// </summary>
    [Serializable, ProtoContract(Name="ResStrengthenUpInfoMessage")]
    public class ResStrengthenUpInfoMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_Equipment _msgID = Protos_Equipment.ResStrengthenUpInfo;
        private long _sendFrom;
        private long _sendTo;
        private long _goodid;
        private int _price;
        /// <summary>
        /// For example, 7550 stands for 75.50 percent and 10000 for a certain success, so divide by
        /// 100 for display.
        /// </summary>
        private int _BaseOdds;
        private int _materialsIndex;
        private int _materialsNumber;
        private int _UnitGemNum;
        /// <summary>
        /// May be null. A null updata is not written and decodes as null, so readers must check it.
        /// </summary>
        private EquipmentUpData _updata;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Equipment.ResStrengthenUpInfo)]
        public Protos_Equipment msgID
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

        [ProtoMember(4, IsRequired=false, Name="goodid", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long goodid
        {
            get
            {
                return this._goodid;
            }
            set
            {
                this._goodid = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="price", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int price
        {
            // A price of 0 is not written, so a receiver cannot tell a free strengthen from an
            // absent price.
            get
            {
                return this._price;
            }
            set
            {
                this._price = value;
            }
        }

        /// <summary>
        /// Success rate in percent times 100.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="BaseOdds", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int BaseOdds
        {
            get
            {
                return this._BaseOdds;
            }
            set
            {
                this._BaseOdds = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="materialsIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int materialsIndex
        {
            get
            {
                return this._materialsIndex;
            }
            set
            {
                this._materialsIndex = value;
            }
        }

        /// <summary>
        /// A value of 0 is not written and decodes as 0.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="materialsNumber", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int materialsNumber
        {
            get
            {
                return this._materialsNumber;
            }
            set
            {
                this._materialsNumber = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="UnitGemNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UnitGemNum
        {
            get
            {
                return this._UnitGemNum;
            }
            set
            {
                this._UnitGemNum = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="updata", DataFormat=DataFormat.Default), DefaultValue(null)]
        public EquipmentUpData updata
        {
            get
            {
                return this._updata;
            }
            set
            {
                this._updata = value;
            }
        }
    }
}

/*
 * Defines the protobuf-net contract for one NPC. The required members are the id, model id, facing
 * angle, camp, and X and Z position written as fixed four-byte floats. The optional members are
 * the name and resource strings, plus a repeated list of buff entries. No member uses field number
 * 5, so a field 5 on the wire is kept in the extension data through IExtensible rather than read
 * into a property.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace com.game.proto
{
    [ProtoContract(Name = "NpcAttribute")]
    [Serializable]
    public class NpcAttribute : IExtensible
    {
        [ProtoMember(1, IsRequired = true, Name = "npcId", DataFormat = DataFormat.TwosComplement)]
        public long npcId
        {
            get
            {
                return this._npcId;
            }
            set
            {
                this._npcId = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "npcModelId", DataFormat = DataFormat.TwosComplement)]
        public int npcModelId
        {
            get
            {
                return this._npcModelId;
            }
            set
            {
                this._npcModelId = value;
            }
        }

        [DefaultValue(""), ProtoMember(3, IsRequired = false, Name = "npcName", DataFormat = DataFormat.Default)]
        public string npcName
        {
            get
            {
                return this._npcName;
            }
            set
            {
                this._npcName = value;
            }
        }

        [DefaultValue(""), ProtoMember(4, IsRequired = false, Name = "npcRes", DataFormat = DataFormat.Default)]
        public string npcRes
        {
            get
            {
                return this._npcRes;
            }
            set
            {
                this._npcRes = value;
            }
        }

        /// <summary>
        /// The angle is required and is written as a TwosComplement varint. A negative angle
        /// therefore costs ten bytes, and 0 is still sent.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = "angle", DataFormat = DataFormat.TwosComplement)]
        public int angle
        {
            get
            {
                return this._angle;
            }
            set
            {
                this._angle = value;
            }
        }

        /// <summary>
        /// x and z are required FixedSize floats, so each always takes four bytes, even at 0.0.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = "x", DataFormat = DataFormat.FixedSize)]
        public float x
        {
            get
            {
                return this._x;
            }
            set
            {
                this._x = value;
            }
        }

        [ProtoMember(8, IsRequired = true, Name = "z", DataFormat = DataFormat.FixedSize)]
        public float z
        {
            get
            {
                return this._z;
            }
            set
            {
                this._z = value;
            }
        }

        [ProtoMember(9, IsRequired = true, Name = "npcCamp", DataFormat = DataFormat.TwosComplement)]
        public int npcCamp
        {
            get
            {
                return this._npcCamp;
            }
            set
            {
                this._npcCamp = value;
            }
        }

        /// <summary>
        /// This repeated, unpacked field has only a getter, so decoding appends each buff to the
        /// readonly _buffs list. An empty list writes nothing.
        /// </summary>
        [ProtoMember(10, Name = "buffs", DataFormat = DataFormat.Default)]
        public List<BuffAttribute1> buffs
        {
            get
            {
                return this._buffs;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private readonly List<BuffAttribute1> _buffs = new List<BuffAttribute1>();

        private long _npcId;

        private int _npcModelId;

        private int _angle;

        private float _x;

        private float _z;

        private int _npcCamp;

        private IExtension extensionObject;

        /// <summary>
        /// Both strings start as string.Empty to match DefaultValue "". Empty values are skipped on
        /// write and stay empty when they are absent on read.
        /// </summary>
        private string _npcName = string.Empty;

        private string _npcRes = string.Empty;
    }
}

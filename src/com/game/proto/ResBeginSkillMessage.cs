using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push: a role began a skill.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBeginSkillMessage")]
    public class ResBeginSkillMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. It is skipped on the wire at that value, and this
        /// initializer restores it.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResBeginSkill;
        private long _sendFrom;
        private long _sendTo;
        private long _CasterID;
        private int _CasterType;
        private int _SkillID;
        private long _TargetID;
        private int _TargetType;
        /// <summary>
        /// FixedSize floats always take four bytes. 0 and -0 both count as the default, are not
        /// written, and read back as +0.
        /// </summary>
        private float _x;
        private float _y;
        /// <summary>
        /// Varint encoded. Left out when 0, so a reader sees 0 whether or not a time was sent.
        /// </summary>
        private long _SkillUseTime;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResBeginSkill)]
        public Protos_Fight msgID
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
        /// A negative ID takes ten bytes as a varint.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="CasterID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long CasterID
        {
            get
            {
                return this._CasterID;
            }
            set
            {
                this._CasterID = value;
            }
        }

        /// <summary>
        /// A TYPE_ROLE value.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="CasterType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int CasterType
        {
            get
            {
                return this._CasterType;
            }
            set
            {
                this._CasterType = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="SkillID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int SkillID
        {
            get
            {
                return this._SkillID;
            }
            set
            {
                this._SkillID = value;
            }
        }

        /// <summary>
        /// 0 when the skill is cast at the point x, y.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="TargetID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long TargetID
        {
            get
            {
                return this._TargetID;
            }
            set
            {
                this._TargetID = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="TargetType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int TargetType
        {
            get
            {
                return this._TargetType;
            }
            set
            {
                this._TargetType = value;
            }
        }

        /// <summary>
        /// Floats cannot be varints, so FixedSize is the only format here. Changing it changes the
        /// wire type and breaks readers.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="x", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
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

        [ProtoMember(10, IsRequired=false, Name="y", DataFormat=DataFormat.FixedSize), DefaultValue(0f)]
        public float y
        {
            get
            {
                return this._y;
            }
            set
            {
                this._y = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="SkillUseTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long SkillUseTime
        {
            get
            {
                return this._SkillUseTime;
            }
            set
            {
                this._SkillUseTime = value;
            }
        }
    }
}

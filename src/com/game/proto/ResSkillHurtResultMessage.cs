using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Fight push with the damage a skill did.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSkillHurtResultMessage")]
    public class ResSkillHurtResultMessage : IExtensible
    {
        /// <summary>
        /// Keeps unknown fields so they survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID, because an omitted msgID leaves this initializer
        /// in place.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResSkillHurtResult;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Ids are plain varints, not zigzag, so a negative id costs ten bytes on the wire.
        /// </summary>
        private long _CasterID;
        private int _CasterType;
        private long _TargetID;
        private int _TargetType;
        private int _SkillID;
        private int _UcDodge;
        private int _HpHurt;
        private int _UcHarmabsorb;
        private int _mitigation;
        /// <summary>
        /// Fields 4 to 13 all default to 0 and are skipped when 0, so a push carrying only damage
        /// adds no bytes for the rest.
        /// </summary>
        private int _drains;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tags 1 to 13 and their DataFormat are the contract shared with the peer. Renumbering a
        /// member or changing its format breaks decoding on the other side.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResSkillHurtResult)]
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

        [ProtoMember(6, IsRequired=false, Name="TargetID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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

        [ProtoMember(7, IsRequired=false, Name="TargetType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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

        [ProtoMember(8, IsRequired=false, Name="SkillID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
        /// 1 when the target dodged.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="UcDodge", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UcDodge
        {
            // Only 1 is documented. A value of 0 is not written and reads as no dodge.
            get
            {
                return this._UcDodge;
            }
            set
            {
                this._UcDodge = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="HpHurt", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int HpHurt
        {
            // A value of 0 is not written, so a receiver sees 0 for both no damage and an absent
            // field.
            get
            {
                return this._HpHurt;
            }
            set
            {
                this._HpHurt = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="UcHarmabsorb", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int UcHarmabsorb
        {
            get
            {
                return this._UcHarmabsorb;
            }
            set
            {
                this._UcHarmabsorb = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="mitigation", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int mitigation
        {
            get
            {
                return this._mitigation;
            }
            set
            {
                this._mitigation = value;
            }
        }

        /// <summary>
        /// Hp the caster drained.
        /// </summary>
        [ProtoMember(13, IsRequired=false, Name="drains", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int drains
        {
            get
            {
                return this._drains;
            }
            set
            {
                this._drains = value;
            }
        }
    }
}

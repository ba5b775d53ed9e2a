/*
 * Asks for a skill to be used on a target over the fight channel. SkillID at tag 4 names the
 * skill, and TargetType and TargetID at tags 5 and 6 name the target. The header fields at tags
 * 1–3 follow the shared layout, and each property only stores its value.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqAIUseSkillMessage")]
    public class ReqAIUseSkillMessage : IExtensible
    {
        private IExtension extensionObject;
        private int _SkillID;
        private long _sendFrom;
        private long _sendTo;
        private int _TargetType;
        private long _TargetID;
        /// <summary>
        /// msgID starts at ReqAIUseSkill and the DefaultValue matches it, so a message with the
        /// default ID writes nothing for tag 1.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqAIUseSkill;
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        /// <summary>
        /// Required field, serialized even when SkillID is 0.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="SkillID", DataFormat=DataFormat.TwosComplement)]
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
        /// Because of the 0L DefaultValue, zero values of sendFrom and sendTo are left out. Nonzero
        /// values are written as varints.
        /// </summary>
        [DefaultValue(0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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
        
        [DefaultValue(0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        
        [ProtoMember(5, IsRequired=true, Name="TargetType", DataFormat=DataFormat.TwosComplement)]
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
        /// TargetID is a long and TargetType is an int. Both are required and always written, so a
        /// target of 0 is still sent.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="TargetID", DataFormat=DataFormat.TwosComplement)]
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
        
        [DefaultValue(Protos_Fight.ReqAIUseSkill), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "learn skill", id 300202 (Protos_Fight.ReqLearnSkill).
    /// Payload from tag 4: SkillID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqLearnSkillMessage")]
    public class ReqLearnSkillMessage : IExtensible
    {
        /// <summary>
        /// Keep this initializer equal to the DefaultValue on msgID. protobuf-net leaves out a
        /// member that equals its DefaultValue, so the receiver gets this id only from its own
        /// matching default.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqLearnSkill;
        private long _sendFrom;
        private long _sendTo;
        private int _SkillID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ReqLearnSkill)]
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

        /// <summary>
        /// Tag 4 and two's-complement varint encoding are the wire contract, so renumbering the tag
        /// or switching to ZigZag breaks decoding at the other end. A SkillID of 0 is never
        /// written.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="SkillID", DataFormat=DataFormat.TwosComplement)]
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

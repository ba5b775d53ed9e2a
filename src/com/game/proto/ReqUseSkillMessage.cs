using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "use skill", id 300201 (Protos_Fight.ReqUseSkill).
    /// Payload from tag 4: SkillID, TargetID, TargetType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqUseSkillMessage")]
    public class ReqUseSkillMessage : IExtensible
    {
        /// <summary>
        /// Must stay equal to the msgID DefaultValue. The default is not written, and the reader
        /// relies on this initializer for it.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqUseSkill;
        private long _sendFrom;
        private long _sendTo;
        private int _SkillID;
        private long _TargetID;
        private int _TargetType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ReqUseSkill)]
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
        /// SkillID is an int but TargetID is a long. Keep each C# type matched to the peer's field,
        /// since their ranges differ.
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

        /// <summary>
        /// TwosComplement writes TargetID as a plain varint. For example, 300 takes two bytes and
        /// any negative id takes ten.
        /// </summary>
        [DefaultValue(0L), ProtoMember(5, IsRequired=false, Name="TargetID", DataFormat=DataFormat.TwosComplement)]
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

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="TargetType", DataFormat=DataFormat.TwosComplement)]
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
        /// Unknown fields are kept here across a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

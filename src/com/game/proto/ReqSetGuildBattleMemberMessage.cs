using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "set guild battle member", id 812225 (Protos_Chat.ReqSetGuildBattleMember).
    /// Payload from tag 4: memberID, type.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSetGuildBattleMemberMessage")]
    public class ReqSetGuildBattleMemberMessage : IExtensible
    {
        /// <summary>
        /// Initializer and DefaultValue must stay the same Protos_Chat member. If they differ, a
        /// sender omits tag 1 for one value and a reader fills in the other.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqSetGuildBattleMember;
        private long _sendFrom;
        private long _sendTo;
        private long _memberID;
        /// <summary>
        /// A type of 0 is the default and is omitted. memberID and type travel as separate tags 4
        /// and 5, so either may be absent independently.
        /// </summary>
        private int _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqSetGuildBattleMember)]
        public Protos_Chat msgID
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

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="memberID", DataFormat=DataFormat.TwosComplement)]
        public long memberID
        {
            get
            {
                return this._memberID;
            }
            set
            {
                this._memberID = value;
            }
        }

        /// <summary>
        /// The key byte for tag 5 varint is (5 &lt;&lt; 3) | 0 = 40. A negative type costs 10 bytes
        /// because the int is sign-extended to 64 bits.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild response: a fighter was put in or taken out.
    /// </summary>
    [Serializable, ProtoContract(Name="ResSetGuildBattleMemberMessage")]
    public class ResSetGuildBattleMemberMessage : IExtensible
    {
        /// <summary>
        /// Holds fields with tags not declared here, so they survive a read and a re-write.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. A value equal to it is skipped on write, and an
        /// absent field leaves this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ResSetGuildBattleMember;
        private long _sendFrom;
        private long _sendTo;
        private long _memberID;
        /// <summary>
        /// Starts at 0, which the doc on type reads as taken out. Since 0 is also not written, an
        /// absent field means taken out too.
        /// </summary>
        private int _type;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ResSetGuildBattleMember)]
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
        /// A memberID of 0 is the default and is not written, so a reader sees 0 both when it was
        /// sent and when it was missing.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="memberID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// 1 put in, otherwise taken out.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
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
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "guild battle victory", id 812230 (Protos_Chat.ReqGuildBattleVictory).
    /// Payload from tag 4: victoryID.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqGuildBattleVictoryMessage")]
    public class ReqGuildBattleVictoryMessage : IExtensible
    {
        /// <summary>
        /// Must match msgID's DefaultValue. A member at its default is not written, so the reader
        /// depends on this initializer.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqGuildBattleVictory;
        private long _sendFrom;
        private long _sendTo;
        private long _victoryID;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqGuildBattleVictory)]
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

        /// <summary>
        /// A victoryID of 0 is omitted and reads back as 0, so it cannot be told apart from unset.
        /// Negative ids cost 10 bytes each under TwosComplement.
        /// </summary>
        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="victoryID", DataFormat=DataFormat.TwosComplement)]
        public long victoryID
        {
            get
            {
                return this._victoryID;
            }
            set
            {
                this._victoryID = value;
            }
        }

        /// <summary>
        /// The unknown-field store is created only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

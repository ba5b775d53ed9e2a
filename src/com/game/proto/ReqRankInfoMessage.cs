using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "rank info", id 900201 (Protos_Rank.ReqRankInfo).
    /// Payload from tag 4: RankType.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRankInfoMessage")]
    public class ReqRankInfoMessage : IExtensible
    {
        /// <summary>
        /// Matches the DefaultValue on msgID. Because a default-valued member is skipped on write,
        /// both sides depend on this initializer to agree.
        /// </summary>
        private Protos_Rank _msgID = Protos_Rank.ReqRankInfo;
        private long _sendFrom;
        private long _sendTo;
        private int _RankType;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Rank.ReqRankInfo)]
        public Protos_Rank msgID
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
        /// A RankType of 0 is the default and is not sent, so it cannot be distinguished from an
        /// unset type. A value of 3 encodes as 0x20 0x03.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="RankType", DataFormat=DataFormat.TwosComplement)]
        public int RankType
        {
            get
            {
                return this._RankType;
            }
            set
            {
                this._RankType = value;
            }
        }

        /// <summary>
        /// Unknown tags land here and are written back on re-encode.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild-war push with the end-of-war results.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBattleEndInfoMessage")]
    public class ResBattleEndInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. protobuf-net skips the default, so this
        /// initializer gives the ID back on read.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResBattleEndInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Read-only and never null. A read appends to it rather than replacing it.
        /// </summary>
        private readonly List<BattleEndInfo> _endInfo = new List<BattleEndInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResBattleEndInfo)]
        public Protos_Battle msgID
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
        /// An empty result writes no tag 4 and reads back as an empty list.
        /// </summary>
        [ProtoMember(4, Name="endInfo", DataFormat=DataFormat.Default)]
        public List<BattleEndInfo> endInfo
        {
            get
            {
                return this._endInfo;
            }
        }
    }
}

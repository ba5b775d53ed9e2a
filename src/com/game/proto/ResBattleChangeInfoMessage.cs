using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Guild-war push with changed scores.
    /// </summary>
    [Serializable, ProtoContract(Name="ResBattleChangeInfoMessage")]
    public class ResBattleChangeInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Must equal the DefaultValue on msgID. The ID is skipped on the wire while it holds that
        /// value, so readers get it from this initializer.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResBattleChangeInfo;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A zero score or resource is not written and reads back as 0. A reader cannot tell a
        /// field sent as 0 from one left out.
        /// </summary>
        private int _groupAScore;
        private int _groupBScore;
        private int _groupAResource;
        private int _groupBResource;
        /// <summary>
        /// Read-only and never null. Deserializing appends entries, so reusing an instance mixes
        /// old and new changes.
        /// </summary>
        private readonly List<BattleRankInfo> _changeInfo = new List<BattleRankInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResBattleChangeInfo)]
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
        /// Only the tag numbers reach the wire. Renumbering these breaks old readers, while
        /// renaming a property does not.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="groupAScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupAScore
        {
            get
            {
                return this._groupAScore;
            }
            set
            {
                this._groupAScore = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="groupBScore", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupBScore
        {
            get
            {
                return this._groupBScore;
            }
            set
            {
                this._groupBScore = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="groupAResource", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupAResource
        {
            get
            {
                return this._groupAResource;
            }
            set
            {
                this._groupAResource = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="groupBResource", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int groupBResource
        {
            get
            {
                return this._groupBResource;
            }
            set
            {
                this._groupBResource = value;
            }
        }

        /// <summary>
        /// No DefaultValue applies to a list. An empty list writes no tag 8.
        /// </summary>
        [ProtoMember(8, Name="changeInfo", DataFormat=DataFormat.Default)]
        public List<BattleRankInfo> changeInfo
        {
            get
            {
                return this._changeInfo;
            }
        }
    }
}

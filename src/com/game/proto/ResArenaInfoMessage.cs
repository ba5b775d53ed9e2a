using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Arena response with the player's rank, fight counts, opponents and history (id ResAreanInfo).
    /// </summary>
    [Serializable, ProtoContract(Name="ResArenaInfoMessage")]
    public class ResArenaInfoMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// The id member is ResAreanInfo, not the class name. The DefaultValue on tag 1 must name
        /// this same member, or an omitted msgID reads back wrong.
        /// </summary>
        private Protos_Arena _msgID = Protos_Arena.ResAreanInfo;
        private long _sendFrom;
        private long _sendTo;
        private int _CurRank;
        private int _MaxRank;
        /// <summary>
        /// Each count travels on its own, and no relation to FightMaxNum is enforced. A zero is
        /// omitted and reads as 0.
        /// </summary>
        private int _LastFightNum;
        private int _FightMaxNum;
        /// <summary>
        /// Zero is not written, so no bought fights and an absent field read the same.
        /// </summary>
        private int _vipFightNum;
        private int _vipFightMaxNum;
        /// <summary>
        /// Readonly and never null. Deserializing into an existing instance appends to it.
        /// </summary>
        private readonly List<ArenaPlayerInfo> _PlayerList = new List<ArenaPlayerInfo>();
        /// <summary>
        /// Same as PlayerList: readonly, never null, and appended to on reading.
        /// </summary>
        private readonly List<ArenaHistoryInfo> _HistoryInfo = new List<ArenaHistoryInfo>();

        /// <summary>
        /// Keeps fields with unknown tags so a re-write does not drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Arena.ResAreanInfo)]
        public Protos_Arena msgID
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

        [ProtoMember(4, IsRequired=false, Name="CurRank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int CurRank
        {
            get
            {
                return this._CurRank;
            }
            set
            {
                this._CurRank = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="MaxRank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int MaxRank
        {
            get
            {
                return this._MaxRank;
            }
            set
            {
                this._MaxRank = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="LastFightNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int LastFightNum
        {
            get
            {
                return this._LastFightNum;
            }
            set
            {
                this._LastFightNum = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="FightMaxNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int FightMaxNum
        {
            get
            {
                return this._FightMaxNum;
            }
            set
            {
                this._FightMaxNum = value;
            }
        }

        /// <summary>
        /// Extra fights bought.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="vipFightNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int vipFightNum
        {
            get
            {
                return this._vipFightNum;
            }
            set
            {
                this._vipFightNum = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="vipFightMaxNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int vipFightMaxNum
        {
            get
            {
                return this._vipFightMaxNum;
            }
            set
            {
                this._vipFightMaxNum = value;
            }
        }

        /// <summary>
        /// No setter, so callers fill the list in place. Each player is a separate tag-10 entry,
        /// kept in order.
        /// </summary>
        [ProtoMember(10, Name="PlayerList", DataFormat=DataFormat.Default)]
        public List<ArenaPlayerInfo> PlayerList
        {
            get
            {
                return this._PlayerList;
            }
        }

        /// <summary>
        /// Each history item is its own tag-11 entry. An empty list writes nothing and reads back
        /// empty, not null.
        /// </summary>
        [ProtoMember(11, Name="HistoryInfo", DataFormat=DataFormat.Default)]
        public List<ArenaHistoryInfo> HistoryInfo
        {
            get
            {
                return this._HistoryInfo;
            }
        }
    }
}

/*
 * Carries one bounty record as a protobuf-net contract. It holds who published the bounty (tags
 * 1–3), the reward (4–5), the target player's id, name, job, level and map model id (6–10), and
 * who finished it and when (11–13), plus a state value at tag 14. It only holds data: each
 * property reads or writes its backing field with no checks. It is the element type of the
 * bountyInfos lists in ResBountyMessage and ResPubBountyMessage, so any tag change here also
 * changes the wire form of those messages.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="BountyInfo")]
    public class BountyInfo : IExtensible
    {
        /// <summary>
        /// Holds wire fields whose tags this class does not declare, so they survive a
        /// read-then-write round trip. GetExtensionObject creates it the first time it is needed.
        /// </summary>
        private IExtension extensionObject;
        private int _awardCount;
        private int _awardType;
        /// <summary>
        /// Starts as an empty string to match the DefaultValue("") on finPlayerName. A record that
        /// never gets a finisher name leaves tag 12 off the wire, and reading it back gives an
        /// empty string, not null.
        /// </summary>
        private string _finPlayerName = string.Empty;
        private long _pubTime;
        private int _state;
        private int _targetPlayerJob;
        private int _targetPlayerLevel;
        private int _targetPlayerMapModelId;
        private string _targetPlayerName;
        private long _finPlayerId;
        private long _finTime;
        private long _pubPlayerId;
        private string _pubPlayerName;
        private long _targetPlayerId;
        
        /// <summary>
        /// Tag numbers, not declaration order, fix the wire layout, and the properties here are
        /// declared out of tag order. Renumbering or reusing a tag breaks compatibility with the
        /// other side. TwosComplement writes a plain varint, so a negative count takes ten bytes.
        /// </summary>
        [ProtoMember(5, IsRequired=true, Name="awardCount", DataFormat=DataFormat.TwosComplement)]
        public int awardCount
        {
            get
            {
                return this._awardCount;
            }
            set
            {
                this._awardCount = value;
            }
        }
        
        [ProtoMember(4, IsRequired=true, Name="awardType", DataFormat=DataFormat.TwosComplement)]
        public int awardType
        {
            get
            {
                return this._awardType;
            }
            set
            {
                this._awardType = value;
            }
        }
        
        /// <summary>
        /// Optional: protobuf-net writes this field only when the value differs from the
        /// empty-string default.
        /// </summary>
        [DefaultValue(""), ProtoMember(12, IsRequired=false, Name="finPlayerName", DataFormat=DataFormat.Default)]
        public string finPlayerName
        {
            get
            {
                return this._finPlayerName;
            }
            set
            {
                this._finPlayerName = value;
            }
        }
        
        /// <summary>
        /// Passes the field by ref so the library can create and store the extension object when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
        
        [ProtoMember(3, IsRequired=true, Name="pubTime", DataFormat=DataFormat.TwosComplement)]
        public long pubTime
        {
            get
            {
                return this._pubTime;
            }
            set
            {
                this._pubTime = value;
            }
        }
        
        /// <summary>
        /// Optional with default 0. protobuf-net skips tag 14 when state is 0, and a reader that
        /// finds no tag 14 keeps the field's zero.
        /// </summary>
        [DefaultValue(0), ProtoMember(14, IsRequired=false, Name="state", DataFormat=DataFormat.TwosComplement)]
        public int state
        {
            get
            {
                return this._state;
            }
            set
            {
                this._state = value;
            }
        }
        
        [ProtoMember(8, IsRequired=true, Name="targetPlayerJob", DataFormat=DataFormat.TwosComplement)]
        public int targetPlayerJob
        {
            get
            {
                return this._targetPlayerJob;
            }
            set
            {
                this._targetPlayerJob = value;
            }
        }
        
        [ProtoMember(9, IsRequired=true, Name="targetPlayerLevel", DataFormat=DataFormat.TwosComplement)]
        public int targetPlayerLevel
        {
            get
            {
                return this._targetPlayerLevel;
            }
            set
            {
                this._targetPlayerLevel = value;
            }
        }
        
        [ProtoMember(10, IsRequired=true, Name="targetPlayerMapModelId", DataFormat=DataFormat.TwosComplement)]
        public int targetPlayerMapModelId
        {
            get
            {
                return this._targetPlayerMapModelId;
            }
            set
            {
                this._targetPlayerMapModelId = value;
            }
        }
        
        [ProtoMember(7, IsRequired=true, Name="targetPlayerName", DataFormat=DataFormat.Default)]
        public string targetPlayerName
        {
            get
            {
                return this._targetPlayerName;
            }
            set
            {
                this._targetPlayerName = value;
            }
        }
        
        /// <summary>
        /// finPlayerId, finTime and finPlayerName are the only optional fields apart from state.
        /// With their defaults of 0L and "", a bounty that nobody has finished writes none of them.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="finPlayerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long finPlayerId
        {
            get
            {
                return this._finPlayerId;
            }
            set
            {
                this._finPlayerId = value;
            }
        }
        
        [ProtoMember(13, IsRequired=false, Name="finTime", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long finTime
        {
            get
            {
                return this._finTime;
            }
            set
            {
                this._finTime = value;
            }
        }
        
        /// <summary>
        /// Required fields like this one are written on every serialization, even when the value is
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name="pubPlayerId", DataFormat=DataFormat.TwosComplement)]
        public long pubPlayerId
        {
            get
            {
                return this._pubPlayerId;
            }
            set
            {
                this._pubPlayerId = value;
            }
        }
        
        [ProtoMember(2, IsRequired=true, Name="pubPlayerName", DataFormat=DataFormat.Default)]
        public string pubPlayerName
        {
            get
            {
                return this._pubPlayerName;
            }
            set
            {
                this._pubPlayerName = value;
            }
        }
        
        [ProtoMember(6, IsRequired=true, Name="targetPlayerId", DataFormat=DataFormat.TwosComplement)]
        public long targetPlayerId
        {
            get
            {
                return this._targetPlayerId;
            }
            set
            {
                this._targetPlayerId = value;
            }
        }
    }
}

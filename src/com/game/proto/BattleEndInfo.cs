using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// End-of-war result of one player.
    /// </summary>
    [Serializable, ProtoContract(Name="BattleEndInfo")]
    public class BattleEndInfo : IExtensible
    {
        /// <summary>
        /// Stores unknown fields so they round-trip.
        /// </summary>
        private IExtension extensionObject;
        private long _playerID;
        /// <summary>
        /// 0 lies outside 1 to 3. Being never written, it is what an absent win reads as, not a
        /// result.
        /// </summary>
        private int _win;
        private int _exploitNum;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A playerID of 0 is not sent and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerID
        {
            get
            {
                return this._playerID;
            }
            set
            {
                this._playerID = value;
            }
        }

        /// <summary>
        /// 1 win, 2 loss, 3 draw.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="win", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int win
        {
            get
            {
                return this._win;
            }
            set
            {
                this._win = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="exploitNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int exploitNum
        {
            get
            {
                return this._exploitNum;
            }
            set
            {
                this._exploitNum = value;
            }
        }
    }
}

using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Progress of one group-buy item.
    /// </summary>
    [Serializable, ProtoContract(Name="TeamBuyInfo")]
    public class TeamBuyInfo : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// bID keys both counts for the same item: zCount is the server's count and bCount is the
        /// player's.
        /// </summary>
        private int _bID;
        private int _zCount;
        /// <summary>
        /// A playerID of 0 is the default and is never written, so an entry that is not about the
        /// player has no field 3 on the wire at all.
        /// </summary>
        private long _playerID;
        private int _bCount;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="bID", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bID
        {
            get
            {
                return this._bID;
            }
            set
            {
                this._bID = value;
            }
        }

        /// <summary>
        /// Bought by the whole server.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="zCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int zCount
        {
            get
            {
                return this._zCount;
            }
            set
            {
                this._zCount = value;
            }
        }

        /// <summary>
        /// 0 when the entry is not about the player.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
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
        /// Bought by the player.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="bCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int bCount
        {
            get
            {
                return this._bCount;
            }
            set
            {
                this._bCount = value;
            }
        }
    }
}

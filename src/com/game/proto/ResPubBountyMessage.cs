/*
 * Answers a publish request with a result code and a fresh page of bounties. It holds res at tag
 * 4, the BountyInfo list at tag 5, currentPage and totalPage at tags 6 and 7, and finCount at tag
 * 8. Apart from res, its payload matches ResBountyMessage, but each field sits one tag higher. The
 * two classes therefore cannot read each other's bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResPubBountyMessage")]
    public class ResPubBountyMessage : IExtensible
    {
        private int _currentPage;
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private int _res;
        private int _totalPage;
        /// <summary>
        /// Matches the ResPubBounty DefaultValue, so the default msgID is left off the wire and
        /// comes back from this initializer when read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResPubBounty;
        /// <summary>
        /// Readonly and exposed through a getter only, so deserializing adds records to this one
        /// list instead of replacing it.
        /// </summary>
        private readonly List<BountyInfo> _bountyInfos = new List<BountyInfo>();
        private int _finCount;
        
        /// <summary>
        /// currentPage, totalPage and finCount all default to 0, so a zero value is not written and
        /// reads back as 0.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="currentPage", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentPage
        {
            get
            {
                return this._currentPage;
            }
            set
            {
                this._currentPage = value;
            }
        }
        
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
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
        
        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="finCount", DataFormat=DataFormat.TwosComplement)]
        public int finCount
        {
            get
            {
                return this._finCount;
            }
            set
            {
                this._finCount = value;
            }
        }
        
        /// <summary>
        /// res is optional with default 0. A result of 0 is never written, and a reader that finds
        /// no tag 4 also gets 0, so the wire cannot tell the two cases apart.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="res", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int res
        {
            get
            {
                return this._res;
            }
            set
            {
                this._res = value;
            }
        }
        
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="totalPage", DataFormat=DataFormat.TwosComplement)]
        public int totalPage
        {
            get
            {
                return this._totalPage;
            }
            set
            {
                this._totalPage = value;
            }
        }
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResPubBounty)]
        public Protos_Fight msgID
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
        
        /// <summary>
        /// Repeated field under tag 5. An empty list writes nothing, and each BountyInfo is written
        /// as a separate length-prefixed entry.
        /// </summary>
        [ProtoMember(5, Name="bountyInfos", DataFormat=DataFormat.Default)]
        public List<BountyInfo> bountyInfos
        {
            get
            {
                return this._bountyInfos;
            }
        }
    }
}

/*
 * Returns one page of bounty records. bountyInfos at tag 4 holds the BountyInfo entries,
 * currentPage and totalPage at tags 5 and 6 place the page in the list, and finCount at tag 7 is
 * an extra count. Every scalar payload field is optional with default 0, so zero values take no
 * bytes on the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResBountyMessage")]
    public class ResBountyMessage : IExtensible
    {
        private int _currentPage;
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private int _totalPage;
        /// <summary>
        /// Matches the ResBounty DefaultValue on msgID, so the default ID is left off the wire and
        /// restored by this initializer on read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ResBounty;
        /// <summary>
        /// Created once and never replaced. The property has only a getter, so protobuf-net fills
        /// this same list while reading and adds each decoded record to what it already holds.
        /// </summary>
        private readonly List<BountyInfo> _bountyInfos = new List<BountyInfo>();
        private int _finCount;
        
        /// <summary>
        /// Page value 0 is not written, and a reader that finds no tag 5 keeps 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="currentPage", DataFormat=DataFormat.TwosComplement)]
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
        /// finCount is declared before totalPage but has the higher tag, 7; tag numbers, not order,
        /// decide the wire layout.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="finCount", DataFormat=DataFormat.TwosComplement)]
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
        
        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="totalPage", DataFormat=DataFormat.TwosComplement)]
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
        
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Fight.ResBounty)]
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
        /// Repeated field with no default. An empty list writes nothing, and each element is
        /// written as its own length-prefixed BountyInfo under tag 4.
        /// </summary>
        [ProtoMember(4, Name="bountyInfos", DataFormat=DataFormat.Default)]
        public List<BountyInfo> bountyInfos
        {
            get
            {
                return this._bountyInfos;
            }
        }
    }
}

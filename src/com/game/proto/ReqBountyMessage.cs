/*
 * Asks for one page of the bounty list; currentPage at tag 4 is the only payload.
 * ResBountyMessage, in the same fight message family, carries currentPage and totalPage alongside
 * a bountyInfos list.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqBountyMessage")]
    public class ReqBountyMessage : IExtensible
    {
        private int _currentPage;
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Matches the DefaultValue on msgID, so the default ReqBounty ID is left off the wire and
        /// comes back from this initializer when read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqBounty;
        
        /// <summary>
        /// Required, so page 0 is still written. The tag here is 4, but ResBountyMessage puts
        /// currentPage at tag 5, so the field has different tag numbers in the two classes.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="currentPage", DataFormat=DataFormat.TwosComplement)]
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
        
        [DefaultValue(Protos_Fight.ReqBounty), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
    }
}

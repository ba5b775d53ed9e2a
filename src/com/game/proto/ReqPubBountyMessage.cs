/*
 * Asks to publish a bounty. awardType and awardCount at tags 4 and 5 describe the reward, and
 * targetPlayerName at tag 6 names the target by name rather than by id. The reward pair has the
 * same names and tags as in BountyInfo.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqPubBountyMessage")]
    public class ReqPubBountyMessage : IExtensible
    {
        private int _awardCount;
        private int _awardType;
        private IExtension extensionObject;
        private long _sendFrom;
        private long _sendTo;
        private string _targetPlayerName;
        /// <summary>
        /// Starts at ReqPubBounty to match the DefaultValue on msgID. An unchanged ID is not
        /// written and is restored from this initializer when read.
        /// </summary>
        private Protos_Fight _msgID = Protos_Fight.ReqPubBounty;
        
        [DefaultValue(Protos_Fight.ReqPubBounty), ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement)]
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
        /// Zero sender and receiver values are left out because of the 0L DefaultValue.
        /// </summary>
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
        /// Both reward fields are required and always written, so a count of 0 is sent, not
        /// skipped.
        /// </summary>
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
        
        /// <summary>
        /// Only a name is sent here, while BountyInfo holds both targetPlayerId and
        /// targetPlayerName for the target.
        /// </summary>
        [ProtoMember(6, IsRequired=true, Name="targetPlayerName", DataFormat=DataFormat.Default)]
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
        /// Explicit interface member, so callers reach it through IExtensible. When createIfMissing
        /// is true it creates the store for unknown tags if none exists yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

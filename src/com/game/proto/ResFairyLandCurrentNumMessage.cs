using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Push with the number of players in the fairy land (mining).
    /// </summary>
    [Serializable, ProtoContract(Name="ResFairyLandCurrentNumMessage")]
    public class ResFairyLandCurrentNumMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Equals the DefaultValue on msgID, so the ID is not written and a missing tag 1 reads as
        /// ResFairyLandCurrentNum.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ResFairyLandCurrentNum;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// A count of 0 is the default and is omitted, so an absent tag 4 reads as 0 players.
        /// </summary>
        private int _currentNum;

        /// <summary>
        /// Stores tags this class does not declare so they are kept on re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResFairyLandCurrentNum)]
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
        /// Under TwosComplement a negative count would take ten bytes.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="currentNum", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int currentNum
        {
            get
            {
                return this._currentNum;
            }
            set
            {
                this._currentNum = value;
            }
        }
    }
}

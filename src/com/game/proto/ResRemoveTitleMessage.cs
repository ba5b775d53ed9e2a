using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Title push: a player lost a title.
    /// </summary>
    [Serializable, ProtoContract(Name="ResRemoveTitleMessage")]
    public class ResRemoveTitleMessage : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Kept equal to DefaultValue(Protos_Title.ResRemoveTitle). If they drifted, an id equal to
        /// the attribute would be dropped on write and replaced by this initializer on read.
        /// </summary>
        private Protos_Title _msgID = Protos_Title.ResRemoveTitle;
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private int _titleId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Title.ResRemoveTitle)]
        public Protos_Title msgID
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
        /// A playerId of 0 is the default and is not written; a reader gets 0 whether or not the
        /// field was sent.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="playerId", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long playerId
        {
            get
            {
                return this._playerId;
            }
            set
            {
                this._playerId = value;
            }
        }

        /// <summary>
        /// A titleId of 0 is likewise omitted and reads back as 0, the same as an absent field.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="titleId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int titleId
        {
            get
            {
                return this._titleId;
            }
            set
            {
                this._titleId = value;
            }
        }
    }
}

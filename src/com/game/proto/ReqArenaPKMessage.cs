using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "arena pk", id 420201 (Protos_Arena.ReqArenaPK).
    /// Payload from tag 4: playerID, arenaLevel.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqArenaPKMessage")]
    public class ReqArenaPKMessage : IExtensible
    {
        /// <summary>
        /// msgID equals its DefaultValue and is not written unless changed. This type restores it
        /// through the initializer.
        /// </summary>
        private Protos_Arena _msgID = Protos_Arena.ReqArenaPK;
        /// <summary>
        /// A zero sender or target is omitted.
        /// </summary>
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// playerID is a long, like PowerRank.PlayerID. A zero value is the default and is not
        /// sent, so the reader cannot tell it apart from an absent one.
        /// </summary>
        private long _playerID;
        private int _arenaLevel;
        /// <summary>
        /// The extension object keeps undeclared tags through a round trip.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Arena.ReqArenaPK)]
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

        [DefaultValue(0L), ProtoMember(4, IsRequired=false, Name="playerID", DataFormat=DataFormat.TwosComplement)]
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
        /// arenaLevel sits after playerID, at tag 5. A zero level is omitted and reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="arenaLevel", DataFormat=DataFormat.TwosComplement)]
        public int arenaLevel
        {
            get
            {
                return this._arenaLevel;
            }
            set
            {
                this._arenaLevel = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Carries a team-creation request under protobuf-net, pairing sender and receiver identifiers with
 * a nested TeamZoneInfo that describes the team. The message identifier is preset in the field
 * initializer, so callers fill sendFrom, sendTo and info before serializing.
 */
namespace com.game.proto
{
    using ProtoBuf;
    using System;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="ReqCreateTeamMessage")]
    public class ReqCreateTeamMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private TeamZoneInfo _info;
        private IExtension extensionObject;
        /// <summary>
        /// Preset to ReqCreateTeam and equal to the attribute default, so tag 1 is omitted unless a
        /// caller assigns a different identifier, and a reader that sees no tag 1 still gets
        /// ReqCreateTeam.
        /// </summary>
        private Protos_Chat _msgID = Protos_Chat.ReqCreateTeam;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Chat.ReqCreateTeam)]
        public Protos_Chat msgID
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

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Required nested message on tag 4, written as a length-prefixed submessage; the field
        /// starts null and nothing here creates it, so the caller supplies the TeamZoneInfo.
        /// </summary>
        [ProtoMember(4, IsRequired=true, Name="info", DataFormat=DataFormat.Default)]
        public TeamZoneInfo info
        {
            get
            {
                return this._info;
            }
            set
            {
                this._info = value;
            }
        }
    }
}

/*
 * Carries, as a protobuf-net response, a player id and that player's list of SkillInfo entries,
 * with a message-type tag and sender and receiver ids. The scalar properties wrap private fields.
 * The list is exposed read-only, so deserialization fills the existing instance instead of
 * replacing it.
 */
namespace com.game.proto
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    [ProtoContract(Name="ResArenaSkillMessage"), Serializable]
    public class ResArenaSkillMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private long _playerId;
        private IExtension extensionObject;
        /// <summary>
        /// Same value as the DefaultValue on msgID, so a message that leaves msgID alone omits tag
        /// 1 and readers still see this value.
        /// </summary>
        private Protos_Data _msgID = Protos_Data.ResArenaSkill;
        /// <summary>
        /// Created once and never reassigned, so skillList is never null. An empty list writes no
        /// tag 5 entries.
        /// </summary>
        private readonly List<com.game.proto.SkillInfo> _skillList = new List<com.game.proto.SkillInfo>();

        /// <summary>
        /// Creates storage only when createIfMissing is true. It keeps fields with undeclared tags
        /// so they survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Data.ResArenaSkill)]
        public Protos_Data msgID
        {
            get => 
                this._msgID;
            set => 
                this._msgID = value;
        }

        [ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendFrom
        {
            get => 
                this._sendFrom;
            set => 
                this._sendFrom = value;
        }

        [ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
        public long sendTo
        {
            get => 
                this._sendTo;
            set => 
                this._sendTo = value;
        }

        [ProtoMember(4, IsRequired=true, Name="playerId", DataFormat=DataFormat.TwosComplement)]
        public long playerId
        {
            get => 
                this._playerId;
            set => 
                this._playerId = value;
        }

        [ProtoMember(5, Name="skillList", DataFormat=DataFormat.Default)]
        public List<com.game.proto.SkillInfo> skillList =>
            this._skillList;
    }
}

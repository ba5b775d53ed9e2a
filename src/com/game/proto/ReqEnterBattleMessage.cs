/*
 * Defines a protobuf-net contract preset to Protos_Battle.ReqEnterBattle with five tags, all
 * optional: sendFrom, sendTo, battleId (long) and battleModelid (int). Each field is skipped when
 * it equals its default, so a message with nothing set serializes to an empty payload. The
 * properties are plain accessors, and unknown tags go to the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqEnterBattleMessage")]
    public class ReqEnterBattleMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ReqEnterBattle;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ReqEnterBattle)]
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

        private long _sendFrom;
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

        private long _sendTo;
        [DefaultValue((long) 0L), ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Optional, unlike the required ids in the other battle requests. Either battleId or
        /// battleModelid may be left at 0, in which case it is absent on the wire and the receiver
        /// reads 0.
        /// </summary>
        private long _battleId;
        [DefaultValue((long) 0L), ProtoMember(4, IsRequired=false, Name="battleId", DataFormat=DataFormat.TwosComplement)]
        public long battleId
        {
            get
            {
                return this._battleId;
            }
            set
            {
                this._battleId = value;
            }
        }

        /// <summary>
        /// Tag 5 follows the same DefaultValue(0) rule, so a real model id of 0 cannot be told
        /// apart from one never set.
        /// </summary>
        private int _battleModelid;
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="battleModelid", DataFormat=DataFormat.TwosComplement)]
        public int battleModelid
        {
            get
            {
                return this._battleModelid;
            }
            set
            {
                this._battleModelid = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

/*
 * Defines a protobuf-net contract preset to Protos_Battle.ResBattleSignup. Besides the optional
 * sendFrom and sendTo longs, it has three required fields: battleApplyId (long, tag 4),
 * battleModelid (int, tag 5) and status (int, tag 6). It combines the model id sent in
 * ReqBattleSignupMessage with the battleApplyId used by the cancel messages. The properties only
 * store values, and unknown tags are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResBattleSignupMessage")]
    public class ResBattleSignupMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ResBattleSignup;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResBattleSignup)]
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
        [DefaultValue((long) 0L), ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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
        /// Same tag 4 and long type as battleApplyId in the cancel messages, so the value can be
        /// passed to ReqBattleCancelSignupMessage unchanged.
        /// </summary>
        private long _battleApplyId;
        [ProtoMember(4, IsRequired=true, Name="battleApplyId", DataFormat=DataFormat.TwosComplement)]
        public long battleApplyId
        {
            get
            {
                return this._battleApplyId;
            }
            set
            {
                this._battleApplyId = value;
            }
        }

        /// <summary>
        /// Tag 5 here, whereas battleModelid sits at tag 4 in ReqBattleSignupMessage. Tags are per
        /// message, so copy the value through the property and not by tag.
        /// </summary>
        private int _battleModelid;
        [ProtoMember(5, IsRequired=true, Name="battleModelid", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// With tags 4, 5 and 6 all required, a default-built instance serializes to 6 bytes: a
        /// one-byte key and a one-byte zero for each of the three tags.
        /// </summary>
        private int _status;
        [ProtoMember(6, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
        public int status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

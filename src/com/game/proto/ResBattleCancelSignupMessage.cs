/*
 * Defines a protobuf-net contract preset to Protos_Battle.ResBattleCancelSignup, with optional
 * sendFrom and sendTo longs and two required fields: battleApplyId (long, tag 4) and status (int,
 * tag 5). It repeats the battleApplyId tag of ReqBattleCancelSignupMessage and adds a status. The
 * properties are plain accessors, and unknown tags land in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ResBattleCancelSignupMessage")]
    public class ResBattleCancelSignupMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ResBattleCancelSignup;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ResBattleCancelSignup)]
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
        /// Same tag, type and encoding as battleApplyId in ReqBattleCancelSignupMessage, so a value
        /// read from one can be copied into the other unchanged.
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
        /// Required, so it is written even when 0. This class gives status values no meaning; it
        /// only carries the int.
        /// </summary>
        private int _status;
        [ProtoMember(5, IsRequired=true, Name="status", DataFormat=DataFormat.TwosComplement)]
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

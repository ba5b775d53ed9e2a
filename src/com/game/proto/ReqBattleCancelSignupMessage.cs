/*
 * Defines a protobuf-net data contract with four integer fields under tags 1 to 4: a Protos_Battle
 * identifier, optional sendFrom and sendTo longs, and a required battleApplyId. Each property is a
 * bare get/set pair over a private field, so the class holds values but no logic. Serialization is
 * driven entirely by the attributes. Any tag the class does not declare, if met while reading, is
 * kept in the IExtensible extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqBattleCancelSignupMessage")]
    public class ReqBattleCancelSignupMessage : IExtensible
    {
        /// <summary>
        /// Starts at ReqBattleCancelSignup, the same value as its DefaultValue. A freshly built
        /// message therefore leaves tag 1 off the wire, and the reader's own initializer supplies
        /// the value again.
        /// </summary>
        private Protos_Battle _msgID = Protos_Battle.ReqBattleCancelSignup;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ReqBattleCancelSignup)]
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

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

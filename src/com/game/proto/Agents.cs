/*
 * Declares protobuf-net wire contracts for three request/response pairs (recharge, CDK reward and
 * GooglePay recharge), each a plain data holder with no logic of its own. Every class tags msgID
 * as field 1, sendFrom and sendTo as fields 2 and 3, and all but ResCdkRewardMessage add one
 * required string as field 4. Each msgID field starts at the same Protos_Agents value its
 * DefaultValue names, so a fresh instance already identifies its own message type. Each class also
 * implements IExtensible, so unknown fields read from the wire are kept in a lazily created
 * extension object and written back out on the next serialize.
 */
namespace com.game.proto
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ProtoBuf;

    /// <summary>
    /// Request half of the recharge pair; its field numbers and names must stay in step with
    /// ResRechargeMessage and with the peer's schema, since protobuf matches fields by number, not
    /// by C# member name.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="ReqRechargeMessage")]
    [Serializable]
    public class ReqRechargeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private string _rechargeInfo;
        /// <summary>
        /// Backing store for IExtensible and null until first needed; it holds any fields whose
        /// numbers this class does not declare, so a newer peer's extra data is not lost on a
        /// read-then-write pass.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Initialized to the same value as the DefaultValue on msgID; protobuf-net skips writing a
        /// non-required member equal to its default, and the field initializer restores it on read
        /// because the constructor runs before fields are filled.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ReqRecharge;

        /// <summary>
        /// Delegates to protobuf-net's helper, which creates the extension store only when
        /// createIfMissing is true and otherwise returns whatever is already in the field, possibly
        /// null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Because the value normally equals the default, field 1 is usually absent from the
        /// encoded bytes; only a msgID changed to another enum value is actually written.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ReqRecharge)]
        public Protos_Agents msgID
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
        /// TwosComplement is a plain varint, not zigzag: 0 matches the default and is omitted, 300
        /// costs 3 bytes (tag plus two varint bytes), and any negative id such as -1 costs 11 bytes
        /// (tag plus ten).
        /// </summary>
        [DefaultValue((long) 0L), ProtoBuf.ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// IsRequired makes the serializer write this field even when it is an empty string, which
        /// encodes as just a tag byte and a zero length byte.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="rechargeInfo", DataFormat=DataFormat.Default)]
        public string rechargeInfo
        {
            get
            {
                return this._rechargeInfo;
            }
            set
            {
                this._rechargeInfo = value;
            }
        }
    }

    /// <summary>
    /// Response half of the recharge pair, with the same field numbers and types as the request so
    /// one side can echo sendFrom, sendTo and rechargeInfo back.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="ResRechargeMessage")]
    [Serializable]
    public class ResRechargeMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private string _rechargeInfo;
        private IExtension extensionObject;
        /// <summary>
        /// Defaults to ResRecharge, matching its DefaultValue, so the type tag costs no bytes
        /// unless reassigned.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ResRecharge;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ResRecharge)]
        public Protos_Agents msgID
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

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Required like the request's field 4, so it is always present in the encoded output.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="rechargeInfo", DataFormat=DataFormat.Default)]
        public string rechargeInfo
        {
            get
            {
                return this._rechargeInfo;
            }
            set
            {
                this._rechargeInfo = value;
            }
        }
    }
    /// <summary>
    /// Request half of the CDK reward pair; same layout as ReqRechargeMessage, with cdk taking
    /// field number 4.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ReqCdkRewardMessage")]
    [Serializable]
    public class ReqCdkRewardMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private string _cdk;
        private IExtension extensionObject;
        /// <summary>
        /// Matches the DefaultValue on msgID, so a fresh instance is already tagged ReqCdkReward
        /// without being set.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ReqCdkReward;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_Agents.ReqCdkReward)]
        public Protos_Agents msgID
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

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0L)]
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

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0L)]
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
        /// Required string, written on every serialize even when empty; its content is passed
        /// through unchanged.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = "cdk", DataFormat = DataFormat.Default)]
        public string cdk
        {
            get
            {
                return this._cdk;
            }
            set
            {
                this._cdk = value;
            }
        }
    }

    /// <summary>
    /// Response half of the CDK reward pair, carrying only msgID, sendFrom and sendTo; any field 4
    /// a peer sends lands in the extension object rather than a property.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "ResCdkRewardMessage")]
    [Serializable]
    public class ResCdkRewardMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private IExtension extensionObject;
        /// <summary>
        /// Matches the DefaultValue on msgID, so the type tag is omitted from the wire unless
        /// changed.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ResCdkReward;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = "msgID", DataFormat = DataFormat.TwosComplement), DefaultValue(Protos_Agents.ResCdkReward)]
        public Protos_Agents msgID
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

        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = "sendFrom", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0L)]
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

        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = "sendTo", DataFormat = DataFormat.TwosComplement), DefaultValue((long)0L)]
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
    }

     /// <summary>
     /// Request half of the GooglePay recharge pair, laid out like ReqRechargeMessage with
     /// googlePayChecks as field 4.
     /// </summary>
     [ProtoBuf.ProtoContract(Name="ReqRechargeGooglePayMessage")]
    [Serializable]
    public class ReqRechargeGooglePayMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private string _googlePayChecks;
        private IExtension extensionObject;
        /// <summary>
        /// Same default-and-initializer pairing as the other classes, so the ReqRechargeGooglePay
        /// tag needs no explicit assignment.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ReqRechargeGooglePay;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ReqRechargeGooglePay)]
        public Protos_Agents msgID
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

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        [ProtoBuf.ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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
        /// Required, so it is always written; the string is carried opaquely and parsed nowhere in
        /// these classes.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="googlePayChecks", DataFormat=DataFormat.Default)]
        public string googlePayChecks
        {
            get
            {
                return this._googlePayChecks;
            }
            set
            {
                this._googlePayChecks = value;
            }
        }
    }

    /// <summary>
    /// Response half of the GooglePay recharge pair; field numbers 1 to 3 match the request and
    /// field 4 holds googlePayResults instead.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="ResRechargeGooglePayMessage")]
    [Serializable]
    public class ResRechargeGooglePayMessage : IExtensible
    {
        private long _sendFrom;
        private long _sendTo;
        private string _googlePayResults;
        private IExtension extensionObject;
        /// <summary>
        /// Defaults to ResRechargeGooglePay, matching the DefaultValue, so a zero-byte type tag is
        /// the normal case.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ResRechargeGooglePay;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoBuf.ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ResRechargeGooglePay)]
        public Protos_Agents msgID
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

        [ProtoBuf.ProtoMember(2, IsRequired=false, Name="sendFrom", DataFormat=DataFormat.TwosComplement), DefaultValue((long) 0L)]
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

        /// <summary>
        /// Same encoding as sendFrom: an unset or zero id is skipped, while a negative one takes
        /// the full ten-byte varint.
        /// </summary>
        [DefaultValue((long) 0L), ProtoBuf.ProtoMember(3, IsRequired=false, Name="sendTo", DataFormat=DataFormat.TwosComplement)]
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
        /// Required string, always emitted on serialize, with the empty string encoded as two
        /// bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired=true, Name="googlePayResults", DataFormat=DataFormat.Default)]
        public string googlePayResults
        {
            get
            {
                return this._googlePayResults;
            }
            set
            {
                this._googlePayResults = value;
            }
        }
    }
}

/*
 * Defines a protobuf-net contract with tags 1 to 4: a Protos_Battle identifier preset to
 * ReqBattleSignup, optional sendFrom and sendTo longs, and a required int battleModelid. The
 * properties are plain accessors over private fields. The extension object retains any tags the
 * class does not declare.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    [Serializable, ProtoContract(Name="ReqBattleSignupMessage")]
    public class ReqBattleSignupMessage : IExtensible
    {
        private Protos_Battle _msgID = Protos_Battle.ReqBattleSignup;
        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Battle.ReqBattleSignup)]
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

        /// <summary>
        /// Optional with default 0, so a 0 is skipped when writing and the reader cannot tell 0
        /// from absent. Under TwosComplement varint encoding, a negative value costs ten bytes.
        /// </summary>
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
        /// Required, so it is written even when 0. An unset model id still goes out as tag 4 with
        /// value 0 instead of being omitted.
        /// </summary>
        private int _battleModelid;
        [ProtoMember(4, IsRequired=true, Name="battleModelid", DataFormat=DataFormat.TwosComplement)]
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

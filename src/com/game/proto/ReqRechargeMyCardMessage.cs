using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "recharge my card", id 440204 (Protos_Agents.ReqRechargeMyCard).
    /// Payload from tag 4: myCardPayChecks.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqRechargeMyCardMessage")]
    public class ReqRechargeMyCardMessage : IExtensible
    {
        /// <summary>
        /// Must agree with the DefaultValue on msgID, since that default is what is left off the
        /// wire.
        /// </summary>
        private Protos_Agents _msgID = Protos_Agents.ReqRechargeMyCard;
        private long _sendFrom;
        private long _sendTo;
        /// <summary>
        /// Initialised to match DefaultValue(""). An empty value is not written, and a receiver
        /// missing tag 4 still reads an empty string rather than null.
        /// </summary>
        private string _myCardPayChecks = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Agents.ReqRechargeMyCard)]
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

        /// <summary>
        /// Sent length-prefixed as UTF-8. A null value is skipped during write, so it arrives as
        /// empty.
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="myCardPayChecks", DataFormat=DataFormat.Default)]
        public string myCardPayChecks
        {
            get
            {
                return this._myCardPayChecks;
            }
            set
            {
                this._myCardPayChecks = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}

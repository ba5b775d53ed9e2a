using ProtoBuf;
using System;
using System.ComponentModel;

namespace com.game.proto
{
    /// <summary>
    /// Client request "check name", id 100205 (Protos_Login.ReqCheckName).
    /// Payload from tag 4: type, name.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqCheckNameMessage")]
    public class ReqCheckNameMessage : IExtensible
    {
        /// <summary>
        /// Kept identical to DefaultValue(Protos_Login.ReqCheckName). Values equal to the default
        /// are not written, so the reader's initializer provides the id.
        /// </summary>
        private Protos_Login _msgID = Protos_Login.ReqCheckName;
        private long _sendFrom;
        private long _sendTo;
        private int _type;
        private string _name = "";
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=false, Name="msgID", DataFormat=DataFormat.TwosComplement), DefaultValue(Protos_Login.ReqCheckName)]
        public Protos_Login msgID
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
        /// Tag 4 follows the 1-3 header. A type of 0 is the default and is omitted, so the receiver
        /// cannot tell 0 from unset.
        /// </summary>
        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="type", DataFormat=DataFormat.TwosComplement)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Initialized to "" to match DefaultValue(""). An empty name is not written and decodes
        /// back as "".
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Stores fields with undeclared tags so a round trip keeps them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
